/*
 * When the player is logged in, reads saved kill counters and unlock flags from PlayerPrefs. It
 * submits the saved high score and the combined kill total to two leaderboards, then unlocks each
 * achievement whose threshold is met, and finally opens the dashboard. Every call resends all
 * qualifying achievements, since nothing records which were already sent. It depends on the static
 * OpenFeintController.openFeint, which OpenFeintController.Start creates, so it must not run
 * before that Start.
 */
using UnityEngine;
using OpenFeint;

public class OpenFeintCaller : MonoBehaviour {
	
	static OpenFeintController instance;
	
	
	void Start () {
	}
	
    public void ViewDashboard()
    {
		// When no user is logged in, nothing is submitted and the dashboard is not opened either.
		if(OpenFeintController.openFeint.isUserLoggedIn()){
			
			
			// HI Score
			OpenFeintController.openFeint.SubmitHighScore(PlayerPrefs.GetInt("1"), "New HighScore", "735977", false);
			
			
	        // Missing PlayerPrefs keys read as 0, so counters never saved add nothing. For
	        // example, 10 Fenris, 200 peasant and 100 cow kills with no knight or archer kills
	        // submit 310.
	        OpenFeintController.openFeint.SubmitHighScore( 
			PlayerPrefs.GetInt("Combined_FenrisKills")
			+PlayerPrefs.GetInt("Combined_PeasantKills")
			+PlayerPrefs.GetInt("Combined_KnightKills")
			+PlayerPrefs.GetInt("Combined_ArcherKills")
			+PlayerPrefs.GetInt("Combined_CowKills")
			, "New Kills added", "742037", false);
				
			
				
			
			// PeasantKiller
			if(PlayerPrefs.GetInt("Combined_PeasantKills") >= 200) {
				OpenFeintController.openFeint.UnlockAchievement(964432);
			}
			
			
			// CowKiller
			if(PlayerPrefs.GetInt("Combined_CowKills") >= 100) {
				OpenFeintController.openFeint.UnlockAchievement(964392);
			}
			
			
			// Berserker
			if(PlayerPrefs.GetString("Berserker") == "Unlocked") {
				OpenFeintController.openFeint.UnlockAchievement(964402);
			}	
				
			
				
			// Cowsploitation
			if(PlayerPrefs.GetInt("Combined_CowKills") >= 100) {
				// This uses the same 100-cow threshold as the achievement above, so both unlock
				// together.
				OpenFeintController.openFeint.UnlockAchievement(964382);
			}	
				
				
				
				
			
				
			// GODWILDING
			if(PlayerPrefs.GetString("God") == "Unlocked") {
				OpenFeintController.openFeint.UnlockAchievement(964412);
			}	
				
				
				
			// FenrisKiller
			if(PlayerPrefs.GetInt("Combined_FenrisKills") >= 1) {
				OpenFeintController.openFeint.UnlockAchievement(964422);
			}	
				
				
				
			// FIRST BEAST
			if(PlayerPrefs.GetInt("Combined_FenrisKills") >= 1) {
				OpenFeintController.openFeint.UnlockAchievement(964442);
			}	
				
				
				
				
			// Beastmaster
			if(PlayerPrefs.GetInt("Combined_FenrisKills") >= 100) {
				OpenFeintController.openFeint.UnlockAchievement(964452);
			}	
				
				
				
			// Total Annihilation
			if(
			PlayerPrefs.GetInt("Combined_FenrisKills")
			+PlayerPrefs.GetInt("Combined_PeasantKills")
			+PlayerPrefs.GetInt("Combined_KnightKills")
			+PlayerPrefs.GetInt("Combined_ArcherKills")
			+PlayerPrefs.GetInt("Combined_CowKills")
				
			>= 1000) {
				// These totals use the same five-counter sum as the leaderboard. For example, a
				// total of 1200 unlocks this one but not the 1349, 5000 or 10000 ones below.
				OpenFeintController.openFeint.UnlockAchievement(964462);
			}	
				
			// TOTALDESTRUCTION! 
			if(
			PlayerPrefs.GetInt("Combined_FenrisKills")
			+PlayerPrefs.GetInt("Combined_PeasantKills")
			+PlayerPrefs.GetInt("Combined_KnightKills")
			+PlayerPrefs.GetInt("Combined_ArcherKills")
			+PlayerPrefs.GetInt("Combined_CowKills")
				
			>= 5000) {
				OpenFeintController.openFeint.UnlockAchievement(964472);
			}	
				
				
			// RobinHood
			if(PlayerPrefs.GetInt("Combined_ArcherKills") >= 1) {
				OpenFeintController.openFeint.UnlockAchievement(964482);
			}	
				
					
			// FreedomFighter
			if(PlayerPrefs.GetInt("Combined_KnightKills") >= 1) {
				OpenFeintController.openFeint.UnlockAchievement(964492);
			}						
				
				
			// DeathToInvaders
			if(PlayerPrefs.GetInt("Combined_KnightKills") >= 200) {
				OpenFeintController.openFeint.UnlockAchievement(964502);
			}						
				
				
				
			// BowHunter
			if(PlayerPrefs.GetInt("Combined_ArcherKills") >= 200) {
				OpenFeintController.openFeint.UnlockAchievement(964512);
			}						
				
				
				
			// FenrisAnnihilator
			if(
			PlayerPrefs.GetInt("Combined_FenrisKills")
			+PlayerPrefs.GetInt("Combined_PeasantKills")
			+PlayerPrefs.GetInt("Combined_KnightKills")
			+PlayerPrefs.GetInt("Combined_ArcherKills")
			+PlayerPrefs.GetInt("Combined_CowKills")>= 1349) {
				OpenFeintController.openFeint.UnlockAchievement(964522);
			}						
				
				
				
			// DIVINEWILD! 
			if(
			PlayerPrefs.GetInt("Combined_FenrisKills")
			+PlayerPrefs.GetInt("Combined_PeasantKills")
			+PlayerPrefs.GetInt("Combined_KnightKills")
			+PlayerPrefs.GetInt("Combined_ArcherKills")
			+PlayerPrefs.GetInt("Combined_CowKills")				
				>= 10000) {
				OpenFeintController.openFeint.UnlockAchievement(964532);
			}						
			
			// The dashboard opens only after all score and achievement calls have been issued.
			OpenFeintController.openFeint.OpenDashboard();
		}
    }
	
}
