/*
 * On touch-down, opens a fixed web page through the platform's browser.
 */
using UnityEngine;

public class Buy_NowB: MonoBehaviour {
	
	void onGUIDown(Touch pTouch){
	 Application.OpenURL("http://zaxisgames.example/iPhone/smackIndex.html");
	}
}
