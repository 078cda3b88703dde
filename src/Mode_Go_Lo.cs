using UnityEngine;


/// <summary>
/// Shows the God lock marker unless the stored value is exactly "Unlocked".
/// </summary>
public class Mode_Go_Lo: MonoBehaviour{
	public GUIQuadObj thisQuad;
	
	void Start () {
		if(PlayerPrefs.GetString("God") == "Unlocked"){
			thisQuad.Visible = false;
		}
		else{
			thisQuad.Visible = true;
		}
	}
}
