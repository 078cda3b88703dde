/*
 * While screen01Check stays 0, any new touch in the bottom 200 pixels loads the menu scene and
 * destroys GUI, youDied and the object tagged Highscore_endcam.
 */
using UnityEngine;

public class ToMenu : MonoBehaviour {
	
	public GameObject GUI;
	public GameObject youDied;
	public GameObject Highscore_endcam;
	private int screen01Check = 0;
	
	
	void Update () {
		
		if(screen01Check == 0){ // hvis skriermen der hedder dietutorial er til stede.
			for(int i = 0; i < Input.touchCount; ++i){
				if(Input.GetTouch(i).phase == TouchPhase.Began){
					// Touch positions are in screen pixels measured from the bottom edge.
					if(Input.GetTouch(i).position.y < 200){
						// Several touches that begin in the same frame can each run this block.
						Highscore_endcam = GameObject.FindWithTag("Highscore_endcam");
						Application.LoadLevel("menu");
						Destroy(GUI);
						Destroy(youDied);
						Destroy(Highscore_endcam);
					}
				}
			}
		}
	}
}
