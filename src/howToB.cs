using UnityEngine;

/// <summary>
/// Any new touch in the bottom 200 pixels deactivates this how-to object and reactivates GUI and
/// ship.
/// </summary>
public class howToB : MonoBehaviour {
	
	public GameObject GUI;
	public GameObject ship;
	public GameObject howto2G;
	public bool howTo2 = false;
	
	void Update () {
		for(int i = 0; i < Input.touchCount; ++i){
			if(Input.GetTouch(i).phase == TouchPhase.Began){ // if press the HowTo 1 button then..
				if(Input.GetTouch(i).position.y < 200){
					// Once this object is inactive its Update stops, so later frames no longer run
					// this check.
					gameObject.active = false;
					GUI.active = true;
					ship.active = true;
					
				}
			}
		}
	}
}
