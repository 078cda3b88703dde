using UnityEngine;

/// <summary>
/// Shows and enables this button only when God is unlocked; touching it removes the menu, stores
/// the mode and shows CitySelect.
/// </summary>
public class Mode_Go : MonoBehaviour {
	
	public GameObject loading;
	public GameObject menu;
	public GUIQuadObj thisQuad;
	public UIPanel CitySelect;
	
	void Start () {
		if(PlayerPrefs.GetString("God")== "Unlocked"){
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
		// In this mode ScoreScript starts passant at its God kill offset.
		PlayerPrefs.SetString("Mode", "God");
		
		CitySelect.StartTransition(UIPanelManager.SHOW_MODE.SHOW);
	}
}
