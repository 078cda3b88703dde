using UnityEngine;
using System.Collections;

public class vikingDisapear : MonoBehaviour {
	
	EndCam endcam;
	
	public GameObject Cam;
	public GameObject Pause;
	// Use this for initialization
	void Start () {
		Pause = GameObject.FindGameObjectWithTag("Pause");
		Cam = GameObject.FindGameObjectWithTag("EndCam");
		
		// The pause control is removed so it can't be used during the death sequence.
		Destroy(Pause);
		endcam = (EndCam) Cam.GetComponent(typeof(EndCam));
		// Five seconds of death effect before switching to the end camera.
		StartCoroutine(Wait(5.0f));
	}
	
	// Creates a timer which run serially after the action and used to stop the action after some seconds
	IEnumerator Wait(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		endcam.ChangCam();
		// Destroys this object only after the camera has switched.
		Destroy(this.gameObject);
	}
}
