/*
 * Shows and enables this button only when Berserker is unlocked; touching it removes the menu,
 * hides GodSco, stores the mode and shows CitySelect.
 */
using UnityEngine;

public class Mode_Be : MonoBehaviour {
	
	public GameObject menu;
	public GUIQuadObj thisQuad;
	public GameObject GodSco;
	public UIPanel CitySelect;
	
	void Start () {
		if(PlayerPrefs.GetString("Berserker")== "Unlocked"){
			thisQuad.Visible = true;
			thisQuad.Enabled = true;
		}
		else{
			thisQuad.Visible = false;
			thisQuad.Enabled = false;
		}
	}
	void onGUIDown(Touch pTouch){
		Destroy(menu);
		GodSco.active = false;
		// ScoreScript reads this "Mode" key when the level starts.
		PlayerPrefs.SetString("Mode", "Berserker");
		
		CitySelect.StartTransition(UIPanelManager.SHOW_MODE.SHOW);
	}
}
