using UnityEngine;
using System.Collections;

/// <summary>
/// A HUD attack button (tagged GuiMelee, GuiRoar, GuiRoundAxe, GuiHammer or GuiTramble). A touch
/// makes the Viking attack while he lives. Round, hammer and tramble are one-use: hidden at start
/// and hidden again after use, until the Viking or a power-up shows them.
/// </summary>
public class AttackButton : MonoBehaviour {
	
	public GUIQuadObj thisObj;
	public string attackName = "melee";
	public float animationTime = 0.5f;
	private VikingJoystickControle viking;
	
	void Start () {
		viking = (VikingJoystickControle) GameObject.FindWithTag("Viking").GetComponent(typeof(VikingJoystickControle));
		if(isOneUse())
			thisObj.Visible = false;
	}
	
	void onGUIDown(Touch pTouch){
		if(viking){
			viking.Attack(attackName, animationTime);
			if(isOneUse())
				thisObj.Visible = false;
		}
	}
	
	bool isOneUse(){
		return attackName == "round" || attackName == "hammer" || attackName == "tramble";
	}
	
	/// <summary>
	/// Not touchable for the given seconds; with hide also hidden for that time, then back to the
	/// visibility it had.
	/// </summary>
	public void makeUnresponsive(float seconds, bool hide){
		StartCoroutine(unresponsive(seconds, hide));
	}
	
	IEnumerator unresponsive(float seconds, bool hide){
		bool wasVisible = thisObj.Visible;
		thisObj.Enabled = false;
		if(hide)
			thisObj.Visible = false;
		yield return new WaitForSeconds(seconds);
		thisObj.Enabled = true;
		if(hide)
			thisObj.Visible = wasVisible;
	}
	
	public void makeVisible(){
		thisObj.Visible = true;
		thisObj.Enabled = true;
	}
}
