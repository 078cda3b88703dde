using UnityEngine;

/// <summary>
/// Starts Normal mode on touch: removes the menu, hides both BerSco and GodSco, stores "Normal" and
/// shows CitySelect.
/// </summary>
public class Mode_Wa : MonoBehaviour {
	
	public GameObject loading;
	public GameObject menu;
	public GameObject BerSco;
	public GameObject GodSco;
	public UIPanel CitySelect;
	
	void Start () {
						
	}
	void onGUIDown(Touch pTouch){
		Destroy(menu);
		BerSco.active = false;
		GodSco.active = false;
		PlayerPrefs.SetString("Mode", "Normal");
		
		CitySelect.StartTransition(UIPanelManager.SHOW_MODE.SHOW);
	}
}
