using UnityEngine;

/// <summary>
/// On touch, shows the score object's renderer and deactivates GUI.
/// </summary>
public class highscoreB: MonoBehaviour {

	public GameObject score;
	public GameObject GUI;
	
	void onGUIDown(Touch pTouch){
		
		score.gameObject.renderer.enabled = true;
		GUI.active = false;
	}
}
