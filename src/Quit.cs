/*
 * Quits the application in any frame where the Escape key is down.
 */
using UnityEngine;

public class Quit : MonoBehaviour {
	
	public GameObject HowTo;
	public GameObject GUI;
	public GameObject GUI2;
	public GameObject ship;
	
	void Update () {
	 if (Input.GetKey(KeyCode.Escape)) 
            Application.Quit();
	}
}
