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
		PlayerPrefs.SetInt("Combined_PeasantKills", PlayerPrefs.GetInt("Combined_PeasantKills") + finalstats.Peasants);
		PlayerPrefs.SetInt("Combined_KnightKills", PlayerPrefs.GetInt("Combined_KnightKills") + finalstats.Knights);
		PlayerPrefs.SetInt("Combined_ArcherKills", PlayerPrefs.GetInt("Combined_ArcherKills") + finalstats.Archers);
		PlayerPrefs.SetInt("Combined_CowKills", PlayerPrefs.GetInt("Combined_CowKills") + finalstats.Cows);
		PlayerPrefs.SetInt("Combined_FenrisKills", PlayerPrefs.GetInt("Combined_FenrisKills") + finalstats.Fenris);
	}
}
