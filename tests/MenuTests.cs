/*
 * Drives the menu scene through GameTest helpers. It checks mode unlocks kept in PlayerPrefs and
 * which screens turn on or off after button taps and touches. It also checks the music setting and
 * the score and achievement lines written to the Printed log. Most tests start with ToMainMenu so
 * that the buttons they tap can be reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static void ToMainMenu()
	{
		Menu();
		Do("tap 240 100");
	}

	[Theory]
	[InlineData(75001, "Unlocked", "Unlocked")]
	[InlineData(75000, "Unlocked", "locked")]
	[InlineData(25001, "Unlocked", "locked")]
	[InlineData(25000, "locked", "locked")]
	public void M1_best_score_above_a_threshold_unlocks_modes(int best, string berserker, string god)
	{
		PlayerPrefs.SetInt("1", best);
		PlayerPrefs.SetString("God", "locked");
		Menu();
		Assert.Equal(berserker, PlayerPrefs.GetString("Berserker"));
		Assert.Equal(god, PlayerPrefs.GetString("God"));
	}

	[Fact]
	public void M2_play_shows_locks_and_warrior_opens_city_select()
	{
		ToMainMenu();
		Do("tap Play");
		// With no best score both higher modes are locked. Tapping Berserker leaves Mode empty,
		// while Warrior stores Normal and swaps the main menu for city select.
		Assert.True(Get<GUIQuadObj>("BerserkerLock").Visible);
		Assert.True(Host.Find("BerserkerLockText").active);
		Assert.True(Host.Find("GodLockText").active);
		Assert.False(Get<GUIQuadObj>("Berserker").Visible);
		Do("tap Berserker");
		Assert.False(Host.Find("CitySelect").active);
		Assert.Equal("", PlayerPrefs.GetString("Mode"));
		Do("tap Warrior");
		Assert.Equal("Normal", PlayerPrefs.GetString("Mode"));
		Assert.True(Host.Find("CitySelect").active);
		Assert.Null(Host.Find("MainMenu"));
	}

	[Theory]
	[InlineData(30000, "Berserker", "Berserker")]
	[InlineData(80000, "God", "God")]
	public void M2_an_unlocked_mode_can_be_chosen(int best, string button, string mode)
	{
		PlayerPrefs.SetInt("1", best);
		ToMainMenu();
		Do("tap Play");
		Assert.False(Get<GUIQuadObj>(button + "Lock").Visible);
		Assert.False(Host.Find(button + "LockText").active);
		Do("tap " + button);
		Assert.Equal(mode, PlayerPrefs.GetString("Mode"));
		Assert.True(Host.Find("CitySelect").active);
	}

	[Fact]
	public void M3_city_loads_the_level_behind_the_loading_screen()
	{
		ToMainMenu();
		Do("tap Play", "tap Warrior");
		// City is sent onGUIDown directly with a default Touch. The loading screen shows at once
		// and the level loads one frame later.
		Host.Find("City").SendMessage("onGUIDown", new Touch());
		Assert.True(Host.Find("Loading").active);
		Assert.False(Host.Find("CitySelect").active);
		Do("wait 0");
		Assert.Contains("load level01", Printed);
		Assert.NotNull(Host.Find("Viking"));
	}

	[Fact]
	public void M4_credits_scroll_wrap_and_close_on_a_low_touch()
	{
		ToMainMenu();
		Do("tap Credits");
		GameObject credits = Host.Find("CreditText");
		Assert.True(credits.renderer.enabled);
		Assert.False(Host.Find("MainMenu").active);
		Do("wait 1");
		// After one second the credits are about 30 units up at a fixed x. After 32 s they must be
		// back within 0 to 40. A tap at y 310 leaves them open, and one at 250 closes them.
		Assert.InRange(credits.transform.position.y, 29f, 31f);
		Assert.Equal(0.5f, credits.transform.position.x);
		Do("wait 31");
		Assert.InRange(credits.transform.position.y, 0f, 40f);
		Do("tap 240 310");
		Assert.True(credits.renderer.enabled);
		Do("tap 240 250");
		Assert.False(credits.renderer.enabled);
		Assert.True(Host.Find("MainMenu").active);
	}

	[Fact]
	public void M5_how_to_page_closes_only_on_a_low_touch()
	{
		Menu();
		Do("tap 240 250");
		Assert.True(Host.Find("HowTo").active);
		Assert.False(Host.Find("MainMenu").active);
		Do("tap 240 150");
		Assert.False(Host.Find("HowTo").active);
		Assert.True(Host.Find("MainMenu").active);
		Assert.True(Host.Find("Ship").active);
	}

	[Fact]
	public void M6_highscore_shows_the_score()
	{
		ToMainMenu();
		Do("tap Highscore");
		Assert.True(Host.Find("HighscoreScore").renderer.enabled);
		Assert.False(Host.Find("MainMenu").active);
	}

	[Fact]
	public void M7_buy_now_opens_the_store()
	{
		ToMainMenu();
		Do("tap BuyNow");
		Assert.Contains("url http://zaxisgames.example/iPhone/smackIndex.html", Printed);
	}

	[Fact]
	public void M8_escape_quits()
	{
		Menu();
		Do("key Escape");
		Assert.True(Host.quit);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void M9_a_song_is_set_and_plays_when_music_is_on(int music, bool plays)
	{
		// A music value of 0 means music is on. Either way, a clip whose name starts with song0
		// must be assigned.
		PlayerPrefs.SetInt("music", music);
		Menu();
		Do("wait 0");
		AudioSource audio = Host.Find("Music").audio;
		Assert.StartsWith("song0", audio.clip.name);
		Assert.Equal(plays, audio.isPlaying);
	}

	[Fact]
	public void M10_openfeint_signs_in_once_and_lasts_across_loads()
	{
		// The stored best is submitted when the menu starts. After a trip through level01 and
		// back, only one OpenFeintController exists and its Init line appears once, and
		// ReportScore still logs a submission.
		PlayerPrefs.SetInt("1", 1234);
		Menu();
		Do("wait 0");
		Assert.Contains("OpenFeint SubmitHighScore 1234 \"New HighScore\" 735977", Printed);
		Host.Load("level01");
		Host.Load("menu");
		Do("wait 0");
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(OpenFeintController)));
		Assert.Equal(1, Printed.Split("OpenFeint Init").Length - 1);
		OpenFeintController.ReportScore(500, "123");
		Assert.Contains("OpenFeint SubmitScore 500 123", Printed);
	}

	[Fact]
	public void M11_dashboard_submits_scores_and_achievements_first()
	{
		PlayerPrefs.SetInt("1", 30000);
		PlayerPrefs.SetInt("Combined_PeasantKills", 250);
		PlayerPrefs.SetInt("Combined_FenrisKills", 1);
		Menu();
		Do("wait 0", "send OpenFeint ViewDashboard");
		// Only log lines from the last submission of 30000 onward are checked. The peasant and
		// wolf totals, 250 and 1, are submitted together as 251. The listed achievements must
		// unlock and 964412 must not, and opening the dashboard must be the last line.
		string dashboard = Printed.Substring(Printed.LastIndexOf("SubmitHighScore 30000"));
		Assert.Contains("OpenFeint SubmitHighScore 251 \"New Kills added\" 742037", dashboard);
		foreach (int achievement in new int[] { 964432, 964402, 964422, 964442 })
			Assert.Contains("UnlockAchievement " + achievement, dashboard);
		Assert.DoesNotContain("UnlockAchievement 964412", dashboard);
		Assert.EndsWith("OpenFeint OpenDashboard\n", dashboard);
	}

	[Theory]
	[InlineData("Combined_CowKills", 99, new int[0])]
	[InlineData("Combined_CowKills", 100, new int[] { 964392, 964382 })]
	[InlineData("Combined_PeasantKills", 200, new int[] { 964432 })]
	[InlineData("Combined_KnightKills", 199, new int[] { 964492 })]
	[InlineData("Combined_KnightKills", 200, new int[] { 964492, 964502 })]
	[InlineData("Combined_ArcherKills", 200, new int[] { 964482, 964512 })]
	[InlineData("Combined_FenrisKills", 100, new int[] { 964422, 964442, 964452 })]
	[InlineData("Combined_CowKills", 1349, new int[] { 964392, 964382, 964462, 964522 })]
	[InlineData("Combined_CowKills", 10000, new int[] { 964392, 964382, 964462, 964472, 964522, 964532 })]
	public void Achievements_follow_the_combined_kills(string key, int kills, int[] achievements)
	{
		// Each row sets one combined counter and compares the sorted achievement numbers unlocked
		// by the dashboard request. Below every threshold, as with 99 cows, the list is empty.
		PlayerPrefs.SetInt(key, kills);
		Menu();
		Do("wait 0", "send OpenFeint ViewDashboard");
		List<int> unlocked = new List<int>();
		foreach (string line in Printed.Split('\n'))
			if (line.StartsWith("OpenFeint UnlockAchievement "))
				unlocked.Add(int.Parse(line.Substring(28)));
		unlocked.Sort();
		Array.Sort(achievements);
		Assert.Equal(achievements, unlocked);
	}
}
