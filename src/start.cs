using UnityEngine;

/// <summary>
/// On touch, loads level01, shows Load and deactivates GUIoff.
/// </summary>
public class start: MonoBehaviour {
	
	public GameObject Load;
	public GameObject GUIoff;
	
	void onGUIDown(Touch pTouch){
	Application.LoadLevel("level01");
	Load.active = true;
	GUIoff.active = false;
	}
}
