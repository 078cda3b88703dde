/*
 * Builds the credits text once and scrolls it upward, wrapping it back to the start; a new touch
 * below y 300 hides the text and reactivates GUI.
 */
using UnityEngine;

public class credit : MonoBehaviour {
	
	private string txt;
	public GameObject GUI;
	public SpriteText mySpriteText;
	
	
	void Awake () {
		
		// Each section heading is set off from the names before it by a blank line.
		txt = "TALVORIX GAMES \n\n";
		txt+= "Art and Animation";
		txt+= "\n Alex Morgan";
		txt+= "\n Chris Taylor";
		txt+= "\t\n Sam Parker";
		txt+= "\n Robin Hayes";
		txt+= "\n \n Concept Development \n & Game Design";
		txt+= "\n Alex Morgan";
		txt+= "\n Jamie Clarke";
		txt+= "\n \n Game Programming";
		txt+= "\n Pat Quinn";
		txt+= "\n Alex Morgan";
		txt+= "\n \n Producer";
		txt+= "\n Jamie Clarke";
		txt+= "\n \n Executive Producer";
		txt+= "\n Lee Bennett";
		txt+= "\n \n Music";
		txt+= "\n Studio Harmony, harmony.example";
		txt+= "\n \n Sound";
		txt+= "\n soundsnap";
		txt+= "\n \n Special Thanks";
		txt+= "\n Northwind Studios \n northwind.example";
		txt+= "\n &";
		txt+= "\n Dana Fields, danafields.example";
		txt+= "\n - you know why!";
		
		
		mySpriteText.Text = txt;
	}
	
	void Update () {
		// Scaled by deltaTime, the speed is 30 units per second in local space, so at 60 fps each
		// frame moves it 0.5 units.
		transform.Translate(Vector3.up*Time.deltaTime*30);
		
		for(int i = 0; i < Input.touchCount; ++i){
			if(Input.GetTouch(i).phase == TouchPhase.Began){
				// The renderer check makes touches do nothing while the text is hidden, which
				// leaves reopening to creditB.
				if(Input.GetTouch(i).position.y < 300 && gameObject.renderer.enabled == true){
					gameObject.renderer.enabled = false;
					GUI.active = true;
				}
			}
		}
		
		// The wrap resets to (0.5, 0, 0), the same position creditB uses to restart the credits.
		if(transform.position.y >= 955)
		transform.position = new Vector3(0.5f,0,0);
	}
}
