using UnityEngine;

/// <summary>
/// On touch, restarts the credits at (0.5, 0, 0), shows the text and deactivates GUI, undoing
/// credit's hide step.
/// </summary>
public class creditB: MonoBehaviour {

	public GameObject creditTXT;
	public GameObject GUI;
	
	void onGUIDown(Touch pTouch){
		creditTXT.transform.position = new Vector3(0.5f,0,0);
		creditTXT.gameObject.renderer.enabled = true;
		GUI.active = false;
	}
}
