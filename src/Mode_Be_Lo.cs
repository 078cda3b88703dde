using UnityEngine;


/// <summary>
/// Shows the Berserker lock marker unless the stored value is exactly "Unlocked".
/// </summary>
public class Mode_Be_Lo: MonoBehaviour{
	public GUIQuadObj thisQuad;
	
	void Start () {
		if(PlayerPrefs.GetString("Berserker") == "Unlocked"){
			thisQuad.Visible = false;
		}
		else{
			thisQuad.Visible = true;
		}
	}
}
