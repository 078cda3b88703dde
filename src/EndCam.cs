using UnityEngine;

/// <summary>
/// Switches to the end camera when the Viking has died, shows the death screen and keeps the
/// results that the menu and OpenFeint read: the best score and the combined kills.
/// </summary>
public class EndCam : MonoBehaviour {
	
	public Camera levelCamera;
	public YouDied youDied;
	
	public void ChangCam(){
		levelCamera.enabled = false;
		camera.enabled = true;
		youDied.gameObject.active = true;
		youDied.WriteScore();
		
		StaticController finalstats = new StaticController();
		if(finalstats.Score > PlayerPrefs.GetInt("1"))
			PlayerPrefs.SetInt("1", finalstats.Score);
		addKills("Combined_PeasantKills", finalstats.Peasants);
		addKills("Combined_KnightKills", finalstats.Knights);
		addKills("Combined_ArcherKills", finalstats.Archers);
		addKills("Combined_CowKills", finalstats.Cows);
		addKills("Combined_FenrisKills", finalstats.Fenris);
	}
	
	void addKills(string key, int kills){
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + kills);
	}
}
