using UnityEngine;
using System.Collections;

/// <summary>
/// On the roar button: a touch starts the cooldown, during which the button can't be touched and
/// a counter shows the seconds left.
/// </summary>
public class RoarCoolDown : MonoBehaviour {
	
	public GUIQuadObj thisObj;
	public SpriteText counter;
	public int coolDownTime = 10;
	
	void onGUIDown(Touch pTouch){
		StartCoroutine(coolDown());
	}
	
	IEnumerator coolDown(){
		thisObj.Enabled = false;
		for(int secondsLeft = coolDownTime; secondsLeft > 0; secondsLeft--){
			counter.Text = secondsLeft.ToString();
			yield return new WaitForSeconds(1);
		}
		counter.Text = "";
		thisObj.Enabled = true;
	}
	
	/// <summary>
	/// Called when the player has died.
	/// </summary>
	public void StopRoarCounter(){
		StopAllCoroutines();
		counter.Text = "";
	}
}
