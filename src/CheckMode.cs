/*
 * Sets the Berserker and God unlock strings at startup from the score stored under key "1", and
 * turns off keyboard autorotation.
 */
using UnityEngine;

public class CheckMode : MonoBehaviour{
	
	
	public static int BeserkerScore = 25000;
	public static int GodScore = 75000;
	
	void Awake () {
		
		
		iPhoneKeyboard.autorotateToLandscapeLeft  = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		
		
		// Both thresholds are strict, so a stored 75000 unlocks only Berserker and an unset key,
		// read as 0, locks both; the middle branch leaves the God value unchanged.
		if( PlayerPrefs.GetInt("1") > GodScore){
			PlayerPrefs.SetString("God", "Unlocked" );
			PlayerPrefs.SetString("Berserker", "Unlocked" );
		}
		else if( PlayerPrefs.GetInt("1") > BeserkerScore){
		    PlayerPrefs.SetString("Berserker", "Unlocked" );
		}
		else{
			PlayerPrefs.SetString("Berserker", "locked" );
			PlayerPrefs.SetString("God", "locked" );
		}
		
	}
}
