/*
 * Opens the mode menu on touch: it shows lock markers and texts or enables the Berserker and God
 * buttons, according to the stored unlock strings, then enables the War button and the menu and
 * destroys GUI.
 */
using UnityEngine;

public class ChooseModeB : MonoBehaviour {
	
	public GUIQuadMgr ModeMenu;
	public GUIQuadObj War;
	public GUIQuadObj Ber;
	public GUIQuadObj Goo;
	public GameObject BerserkGuiText;
	public GameObject GodGuiText;
	public GUIQuadObj BerskerLocked;
	public GUIQuadObj GodLocked;
	public GameObject GUI;
	public UIPanel Open;
	
	/// <summary>
	/// The buttons start disabled, so nothing in the closed menu responds.
	/// </summary>
	void Start () {
		ModeMenu.enabled = false;
		War.Enabled = false;
		Ber.Enabled = false;
		Goo.Enabled = false;		
	}
	void onGUIDown(Touch pTouch) {
		
		
		// Only exact "locked" or "Unlocked" values act; any other value leaves markers and buttons
		// as they are.
		if(PlayerPrefs.GetString("Berserker") == "locked"){
			BerskerLocked.Visible = true;
			BerserkGuiText.active = true;
		}
		if(PlayerPrefs.GetString("God") == "locked"){
			GodGuiText.active = true;
			GodLocked.Visible = true;
		}
						
		if(PlayerPrefs.GetString("Berserker") == "Unlocked"){
			BerskerLocked.Visible = false;
			BerserkGuiText.active = false;
			Ber.Enabled = true;
		}
		if(PlayerPrefs.GetString("God") == "Unlocked"){
			GodGuiText.active = false;
			GodLocked.Visible = false;
			Goo.Enabled = true;
		}
		// War is enabled whatever the unlock state.
		ModeMenu.enabled = true;
		War.Enabled = true;
		Destroy(GUI);
	}
	
}	
