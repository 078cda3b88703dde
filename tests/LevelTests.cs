/*
 * Exercises gameplay scenes through the inherited GameTest helpers. Each test loads a level or
 * mode and drives it with the command strings passed to Do. It then checks scene objects, Score
 * fields, PlayerPrefs and the Printed log. Enemies are moved with Place or added with Spawn, often
 * after ClearEnemies, so the counts and positions checked come from the enemies the test sets up.
 * Timed checks put one wait just before a threshold and one just after it, so each pair of asserts
 * pins an interval such as a cooldown or a lifetime.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void L1_normal_mode_starts_with_ten_monks_at_the_spawn_points()
	{
		Level("Normal");
		Assert.Equal(0, Score.score);
		Assert.Contains("score: 0", Printed);
		List<SimpleAiMunk> monks = Enemies();
		Assert.Equal(10, monks.Count);
		Assert.All(monks, monk => Assert.True(monk.AttackMunk));
		// Flat ignores height, so every spawn point is checked to lie on a ring about 25 units
		// from the origin in the ground plane.
		Assert.All(monks, monk => Assert.InRange(Flat(monk.transform.position), 24.9f, 25.1f));
		Assert.Null(Host.Find("cow(Clone)"));
	}

	[Theory]
	[InlineData("Berserker", 25000, 40)]
	[InlineData("God", 75000, 80)]
	public void L1_harder_modes_start_with_score_and_seeded_kills(string mode, float score, float kills)
	{
		Level(mode);
		Assert.Equal(score, Score.score);
		Assert.Equal(kills, Score.passant);
		// The range allows 11 or 12 enemies, and at least one of them must be a knight.
		Assert.InRange(Enemies().Count, 11, 12);
		Assert.Contains(Enemies(), enemy => enemy.AttackKnight);
	}

	[Fact]
	public void L2_the_joystick_moves_the_viking_and_auto_aim_turns_him()
	{
		Level();
		// After this hold the viking must be about 8 units along +x with z near zero, facing +x
		// within one degree.
		Do("hold 110 60 1");
		Vector3 position = Viking.transform.position;
		Assert.InRange(position.x, 7.5f, 8.5f);
		Assert.InRange(position.z, -0.1f, 0.1f);
		Assert.True(Vector3.Angle(Viking.transform.forward, Vector3.right) < 1);
		// An enemy placed 1 unit to the side and 4 ahead must pull the viking's facing toward it
		// within a single frame.
		SimpleAiMunk monk = Place(Enemies()[0], position.x + 1, position.z + 4);
		Do("wait 0");
		Assert.True(Vector3.Angle(Viking.transform.forward, monk.transform.position - Viking.transform.position) < 1);
		Vector3 facing = Viking.transform.forward;
		// The monk is moved 4 units straight behind the viking, and the facing must stay as it
		// was, so auto aim does not turn toward an enemy behind him.
		Place(monk, position.x - facing.x * 4, position.z - facing.z * 4);
		Do("wait 0");
		Assert.True(Vector3.Angle(Viking.transform.forward, facing) < 1);
	}

	[Fact]
	public void L3_melee_hits_the_target_and_its_neighbours_and_two_kills_show_the_spin_axe()
	{
		Level();
		SimpleAiMunk target = Place(Enemies()[0], 0, 2);
		SimpleAiMunk neighbour = Place(Enemies()[1], 1, 2);
		// Both enemies sit 2 units out, one unit apart. One tap leaves each at 20 health and the
		// second tap kills both.
		Do("wait 0", "tap Melee");
		Assert.Equal(20, target.health);
		Assert.Equal(20, neighbour.health);
		Assert.False(Get<GUIQuadObj>("SpinAxe").Visible);
		Do("tap Melee");
		Assert.True(target.playingDeath && neighbour.playingDeath);
		// Two kills at 100 points each give 200, and at that point the SpinAxe button must have
		// become visible.
		Assert.Equal(200, Score.score);
		Assert.True(Get<GUIQuadObj>("SpinAxe").Visible);
	}

	[Fact]
	public void L4_spin_axe_kills_around_and_multiplies_the_points_made()
	{
		Level();
		Place(Enemies()[0], 0, 2);
		Place(Enemies()[1], 1, 2);
		// The same two melee kills as the previous test make the spin axe available with the score
		// at 200.
		Do("wait 0", "tap Melee", "tap Melee");
		List<SimpleAiMunk> near = Enemies().GetRange(0, 3);
		// The three monks end up at distances of 4, 4 and about 4.24, so the spin must reach at
		// least that far in every direction.
		Place(near[0], 0, 4);
		Place(near[1], 4, 0);
		Place(near[2], -3, -3);
		Do("tap SpinAxe", "wait 0.5");
		Assert.True(near.TrueForAll(monk => monk.playingDeath));
		Assert.Contains("ComboCounter: 3 Kills", Printed);
		Assert.False(Get<GUIQuadObj>("SpinAxe").Visible);
		// 500 is 200 plus 100 for each of the three spin kills. About two seconds later the combo
		// bonus of 300 times 2 is added, which matches the logged 300 -> 900.
		Assert.Equal(500, Score.score);
		Do("wait 2.1");
		Assert.Equal(500 + 300 * 2, Score.score);
		Assert.Contains("ComboCounter: Combo 300 -> 900", Printed);
	}

	[Fact]
	public void L5_roar_scares_enemies_speeds_the_viking_and_cools_down()
	{
		Level();
		ClearEnemies();
		SimpleAiMunk near = Spawn("Enemies/peasantAttacker", 0, 5);
		SimpleAiMunk far = Spawn("Enemies/peasantAttacker", 0, -25);
		Do("wait 0", "tap Roar");
		// During the roar the viking's speed is 15 instead of 8, and both Melee and Roar are
		// disabled. Melee returns within 0.4 s and the speed drops back within 1.1 s.
		Assert.Equal(15, Viking.speed);
		Assert.False(Get<GUIQuadObj>("Melee").Enabled);
		Assert.False(Get<GUIQuadObj>("Roar").Enabled);
		Assert.Contains("RoarCounter: 10", Printed);
		Do("wait 0.4");
		Assert.True(Get<GUIQuadObj>("Melee").Enabled);
		Do("wait 0.7");
		Assert.Equal(8, Viking.speed);
		// The peasant that started 5 units away must end beyond 8, while the one that started 25
		// away must have closed in under 22, so only the near one is pushed back.
		Assert.True(near.transform.position.magnitude > 8);
		Assert.True(far.transform.position.magnitude < 22);
		// A tap during the cooldown must not raise the speed again. The counter text is empty
		// again by about 10.6 s after the roar.
		Do("tap Roar");
		Assert.Equal(8, Viking.speed);
		Do("wait 9.5");
		Assert.True(Get<GUIQuadObj>("Roar").Enabled);
		Assert.EndsWith("RoarCounter: \n", Printed);
	}

	[Fact]
	public void L6_a_monk_chases_and_strikes_then_flees_wounded_through_the_woods()
	{
		Level();
		ClearEnemies();
		SimpleAiMunk monk = Spawn("Enemies/peasantAttacker", 0, 10);
		// After 2.5 s the monk must stand 2.3 to 2.5 units from the viking. The health lost must
		// be a whole multiple of 2.5, the monk's strike.
		Do("wait 2.5");
		Assert.InRange(Vector3.Distance(monk.transform.position, Viking.transform.position), 2.3f, 2.5f);
		Assert.True(Viking.health < 100);
		Assert.Equal(0, (100 - Viking.health) % 2.5f);
		// A single melee tap wounds without killing, and the monk must then back away. Within 9
		// more seconds it is destroyed and counted in Score.escaped. The == null check relies on
		// Unity's overloaded equality for destroyed objects.
		Do("tap Melee", "wait 1");
		Assert.True(Vector3.Distance(monk.transform.position, Viking.transform.position) > 5);
		Do("wait 9");
		Assert.True(monk == null);
		Assert.Equal(1, Score.escaped);
	}

	[Fact]
	public void An_enemy_with_no_attack_flag_stands_idle()
	{
		Level();
		ClearEnemies();
		SimpleAiMunk idle = Spawn("Enemies/peasantAttacker", 0, 10);
		// Clearing AttackMunk alone must keep this enemy on its idle clip with its z unchanged.
		idle.AttackMunk = false;
		Do("wait 1");
		Assert.True(idle.animation.IsPlaying("idle"));
		Assert.Equal(10, idle.transform.position.z);
	}

	[Fact]
	public void A_monk_boxed_in_by_obstacles_waits_and_the_game_goes_on()
	{
		Level();
		ClearEnemies();
		SimpleAiMunk monk = Spawn("Enemies/peasantAttacker", 0, 10);
		// Six boxes at 60 degree steps on a circle of radius 1.8 surround the monk. The test only
		// requires the monk to stay exactly where it was while frames keep running.
		for (int i = 0; i < 6; i++)
			Spawn("Props/box01Sword_obstacle", 1.8f * (float)System.Math.Sin(i * System.Math.PI / 3), 10 + 1.8f * (float)System.Math.Cos(i * System.Math.PI / 3));
		Do("wait 1");
		Assert.Equal(new Vector3(0, 0, 10), monk.transform.position);
	}

	[Theory]
	[InlineData("Enemies/knight", 4)]
	[InlineData("Enemies/fenris", 3)]
	public void Each_enemy_type_strikes_for_its_own_damage(string prefab, float damage)
	{
		Level();
		ClearEnemies();
		// The enemy starts 4 units away. After 1.5 s the health lost must be a multiple of that
		// prefab's damage: 4 for the knight and 3 for the fenris prefab.
		Spawn(prefab, 0, 4);
		Do("wait 1.5");
		Assert.True(Viking.health < 100);
		Assert.Equal(0, (100 - Viking.health) % damage);
	}

	[Fact]
	public void A_knight_charges_now_and_then()
	{
		Level();
		ClearEnemies();
		// Starting 150 units out keeps the knight walking straight in for all 20 seconds. The
		// speeds for seconds 2 to 10 must lie between 5.5 and 7.5 units per second, and at least
		// one second must exceed 9.5.
		SimpleAiMunk knight = Spawn("Enemies/knight", 0, -150);
		List<float> speeds = new List<float>();
		for (int second = 0; second < 20; second++)
		{
			float before = knight.transform.position.z;
			Do("wait 1");
			speeds.Add(knight.transform.position.z - before);
		}
		Assert.All(speeds.GetRange(1, 9), speed => Assert.InRange(speed, 5.5f, 7.5f));
		Assert.Contains(speeds, speed => speed > 9.5f);
	}

	[Fact]
	public void An_archer_stops_at_eight_units_and_its_arrows_wound()
	{
		Level();
		ClearEnemies();
		SimpleAiMunk archer = Spawn("Enemies/archer", 0, 14);
		// Steps one frame at a time, at most 90 frames, until the first arrow lands. That single
		// hit must take exactly 1.5 health and leave a blood effect on the viking.
		for (int frame = 0; frame < 90 && Viking.health == 100; frame++)
			Do("wait 0");
		Assert.Equal(98.5f, Viking.health);
		Assert.NotNull(Viking.transform.FindChild("blood(Clone)"));
		Assert.InRange(Vector3.Distance(archer.transform.position, Viking.transform.position), 7.7f, 8f);
	}

	[Fact]
	public void The_dead_play_a_death_sink_and_go()
	{
		Level();
		ClearEnemies();
		SimpleAiMunk monk = Spawn("Enemies/peasantAttacker", 0, 2);
		Do("wait 0", "tap Melee", "tap Melee");
		// DeathClip returns an empty string when no death clip is playing, and that empty string
		// fails the match.
		Assert.Matches("death0[1-4]", DeathClip(monk));
		// After 4.2 s the body has sunk below ground, and within 2 s more it is destroyed.
		Do("wait 4.2");
		Assert.True(monk.transform.position.y < 0);
		Do("wait 2");
		Assert.True(monk == null);
	}

	static string DeathClip(SimpleAiMunk monk)
	{
		foreach (string clip in new string[] { "death01", "death02", "death03", "death04" })
			if (monk.animation.IsPlaying(clip))
				return clip;
		return "";
	}

	[Fact]
	public void L7_a_kill_adds_its_points_counts_its_type_and_a_new_enemy_comes()
	{
		Level();
		Place(Enemies()[0], 0, 2);
		Place(Enemies()[1], 1, 2);
		Do("wait 0", "tap Melee", "tap Melee");
		// Each kill must log its own score line, so both 100 and 200 appear.
		Assert.Contains("score: 100", Printed);
		Assert.Contains("score: 200", Printed);
		Assert.Equal(2, Score.passant);
		// After these two kills exactly one enemy must be at or beyond the spawn ring distance.
		Assert.Single(Enemies(enemy => Flat(enemy.transform.position) > 24.9f));
	}

	static float Flat(Vector3 position)
	{
		return new Vector2(position.x, position.z).magnitude;
	}

	[Theory]
	[InlineData(30, 0, 0, 0, 12)]
	[InlineData(36, 0, 1, 0, 11)]
	[InlineData(60, 0, 3, 0, 9)]
	[InlineData(300, 4, 6, 1, 1)]
	public void Spawning_follows_the_kill_ratios_within_the_caps(float peasantKills, int archers, int knights, int wolves, int monks)
	{
		Level();
		ClearEnemies();
		Score.passant = peasantKills;
		Score.updateScore(0, "None");
		Assert.Equal(archers, Enemies(enemy => enemy.AttackArcher).Count);
		Assert.Equal(knights, Enemies(enemy => enemy.AttackKnight).Count);
		Assert.Equal(wolves, Enemies(enemy => enemy.fenris).Count);
		Assert.Equal(monks, Enemies(enemy => enemy.AttackMunk).Count);
	}

	[Fact]
	public void L8_a_dropped_box_leaves_a_power_for_the_viking()
	{
		Load("Normal");
		// A threshold of 1 lets a power-up box drop at once. It appears about 6 units up at z 2
		// and lands within 1.5 s more.
		Score.powerUpThreshold = 1;
		ClearEnemies();
		Do("wait 1");
		GameObject box = Host.Find("box01Tramble_obstacle(Clone)");
		Assert.InRange(box.transform.position.y, 5.9f, 6);
		Assert.Equal(2, box.transform.position.z);
		Do("wait 1.5");
		Assert.Equal(0, box.transform.position.y);
		// A melee tap breaks the box, and after this hold the Tramble button must be visible.
		Do("tap Melee", "hold 60 90 0.2");
		Assert.True(box == null);
		Assert.True(Get<GUIQuadObj>("Tramble").Visible);
		SimpleAiMunk monk = Spawn("Enemies/peasantAttacker", 2, 2);
		Do("tap Tramble");
		// Tramble scales the viking to 1.5 and kills the adjacent monk on the next frame. The
		// scale returns to 1 after 5 s, and a little later a new box01 object exists.
		Assert.Equal(1.5f, Viking.transform.localScale.x);
		Do("wait 0");
		Assert.True(monk.playingDeath);
		Assert.False(Get<GUIQuadObj>("Tramble").Visible);
		Do("wait 5");
		Assert.Equal(1, Viking.transform.localScale.x);
		Do("wait 1.1");
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"), enemy => enemy.name.StartsWith("box01"));
	}

	[Theory]
	[InlineData("Sword")]
	[InlineData("Axe")]
	public void Sword_and_axe_powers_change_the_weapon_for_ten_seconds(string power)
	{
		Level();
		ClearEnemies();
		TakePower(power);
		// The sword raises attack distance to 15 and shows VikingBigSword. The axe raises melee
		// damage to 500 and spin axe damage to 1000. After 10 s the values fall back to 5 and 20.
		Assert.Equal(power == "Sword" ? 15 : 5, Viking.attackDistance);
		Assert.Equal(power == "Axe" ? 500 : 20, Viking.meleeDmg);
		Assert.Equal(power == "Axe" ? 1000 : 200, Viking.spinAxeDmg);
		Assert.Equal(power == "Sword", Host.Find("VikingBigSword").active);
		Do("wait 10");
		Assert.Equal(5, Viking.attackDistance);
		Assert.Equal(20, Viking.meleeDmg);
		Assert.False(Host.Find("VikingBigSword").active || Host.Find("VikingFlame").active);
	}

	[Fact]
	public void A_second_weapon_power_lasts_its_full_ten_seconds()
	{
		Level();
		ClearEnemies();
		TakePower("Sword");
		// Ten seconds after the sword, its range of 15 is still in place beside the axe's damage.
		// All effects end 10 s after the axe was taken.
		Do("wait 5");
		TakePower("Axe");
		Do("wait 5");
		Assert.Equal(500, Viking.meleeDmg);
		Assert.Equal(15, Viking.attackDistance);
		Do("wait 5");
		Assert.Equal(20, Viking.meleeDmg);
		Assert.False(Host.Find("VikingBigSword").active || Host.Find("VikingFlame").active);
	}

	[Fact]
	public void The_hammer_power_strikes_far_once_and_an_untaken_power_vanishes()
	{
		Level();
		ClearEnemies();
		TakePower("Hammer");
		// The hammer takes 400 from the knight 14 units away, starting from 80 health. It leaves
		// the knight 18 units behind untouched and then hides its button.
		SimpleAiMunk near = Spawn("Enemies/knight", 0, 14);
		SimpleAiMunk far = Spawn("Enemies/knight", 0, -18);
		Do("wait 0", "tap Hammer", "wait 0");
		Assert.Equal(80 - 400, near.health);
		Assert.Equal(80, far.health);
		Assert.NotNull(Host.Find("HammerBang(Clone)"));
		Assert.False(Get<GUIQuadObj>("Hammer").Visible);
		// A box broken by melee leaves an axe power. If the power is not taken it is gone within
		// 20.1 s, and power-up spawns are enabled again.
		Spawn("Props/box01Axe_obstacle", 0, -3);
		Do("wait 2", "tap Melee");
		Assert.NotNull(Host.Find("powerAxe(Clone)"));
		Do("wait 20.1");
		Assert.Null(Host.Find("powerAxe(Clone)"));
		Assert.True(Score.isPowerUpSpawnsEnabled);
	}

	[Fact]
	public void L9_a_skull_scores_its_power_and_vanishes_after_ten_seconds()
	{
		Level();
		ClearEnemies();
		Spawn("Enemies/knight", 0, 2);
		// Four melee taps kill a knight, which leaves a skull. Picking the skull up adds 20 to the
		// 300 for the kill.
		Do("wait 0", "tap Melee", "tap Melee", "tap Melee", "tap Melee");
		Assert.NotNull(Host.Find("skull(Clone)"));
		Do("hold 60 90 0.2");
		Assert.Equal(300 + 20, Score.score);
		Assert.Null(Host.Find("skull(Clone)"));
		Spawn("Enemies/knight", Viking.transform.position.x, Viking.transform.position.z + 2.3f);
		// A second skull that is not taken must still exist at 9.8 s and be gone by 10.1 s.
		Do("wait 0", "tap Melee", "tap Melee", "tap Melee", "tap Melee", "wait 9.8");
		Assert.NotNull(Host.Find("skull(Clone)"));
		Do("wait 0.3");
		Assert.Null(Host.Find("skull(Clone)"));
	}

	[Fact]
	public void L10_cows_appear_on_free_points_score_as_livestock_and_leave_health()
	{
		Load("Normal");
		// A spawn time of 1 on the controller of the object named score brings a cow after one
		// second. The cow stands on its spawn point and marks that point taken.
		Get<CowSpawnPointController>("score").spawnTime = 1;
		Do("wait 0");
		ClearEnemies();
		Do("wait 1");
		GameObject cow = Host.Find("cow(Clone)");
		CowSpawnPoint point = cow.GetComponent<SimpleAiMunk>().cowSpawn;
		Assert.True(point.taken);
		Assert.Equal(point.transform.position, cow.transform.position);
		Viking.transform.position = point.transform.position - new Vector3(0, 0, 2);
		// Killing the cow adds 50, counts under Score.animal and frees the point. The hold then
		// collects health that brings the viking from 90 back to 100.
		Do("wait 0", "tap Melee");
		Assert.True(cow == null);
		Assert.Equal(1, Score.animal);
		Assert.Equal(50, Score.score);
		Assert.False(point.taken);
		Viking.health = 90;
		Do("hold 60 90 0.2");
		Assert.Equal(100, Viking.health);
	}

	[Fact]
	public void L11_the_health_bar_follows_health_and_blood_shows_as_it_falls()
	{
		Level();
		GameObject bar = Host.Find("health");
		Assert.Equal(1, bar.transform.localScale.x);
		Assert.False(Host.Find("Blood60").renderer.enabled);
		// A 45 hit puts the bar at 0.55 and shows Blood60 but not Blood30. At 25 health Blood30
		// shows, and the next hit leaves the bar at 0 rather than below it.
		Viking.Hit(45);
		Assert.Equal(0.55f, bar.transform.localScale.x, 3);
		Assert.True(Host.Find("Blood60").renderer.enabled);
		Assert.False(Host.Find("Blood30").renderer.enabled);
		Viking.Hit(30);
		Assert.True(Host.Find("Blood30").renderer.enabled);
		Viking.Hit(30);
		Assert.Equal(0, bar.transform.localScale.x);
	}

	[Fact]
	public void L12_death_fixes_the_stats_and_the_end_camera_shows_them()
	{
		// Key "1" holds the best score and the Combined_ keys add up kills across games. The death
		// screen must switch on between 4.9 s and 5.1 s after death, when the end camera replaces
		// the main one.
		PlayerPrefs.SetInt("1", 150);
		PlayerPrefs.SetInt("Combined_PeasantKills", 7);
		Level();
		Place(Enemies()[0], 0, 2);
		Place(Enemies()[1], 1, 2);
		Do("wait 0", "tap Melee", "tap Melee");
		Viking.Hit(100);
		Do("wait 4.9");
		Assert.False(Host.Find("YouDied").active);
		Assert.True(Host.Find("Main Camera").camera.enabled);
		Do("wait 0.2");
		Assert.True(Host.Find("YouDied").active);
		Assert.False(Host.Find("Main Camera").camera.enabled);
		Assert.True(Host.Find("EndCam").camera.enabled);
		Assert.Contains("DeathText: Score - 200\nPeasants - 2\nKnights - 0\nArchers - 0\nLivestock - 0\nFenris Wolf - 0", Printed);
		// The 200 scored beats the stored 150, and 7 earlier peasant kills plus 2 give 9.
		Assert.Equal(200, PlayerPrefs.GetInt("1"));
		Assert.Equal(9, PlayerPrefs.GetInt("Combined_PeasantKills"));
		Assert.Equal(0, PlayerPrefs.GetInt("Combined_CowKills"));
	}

	[Theory]
	[InlineData(0, "0")]
	[InlineData(999, "999")]
	[InlineData(1000, "1.000")]
	[InlineData(25000, "25.000")]
	[InlineData(1234567, "1.234.567")]
	public void The_death_screen_dots_the_score_every_three_digits(int score, string text)
	{
		// devideByThousand puts a dot before each group of three digits counted from the right, so
		// 1234567 becomes 1.234.567 and 999 gets no dot.
		Assert.Equal(text, new GameObject().AddComponent<YouDied>().devideByThousand(score));
	}

	[Theory]
	[InlineData("Berserker", 30000, 30000)]
	[InlineData("God", 0, 75000)]
	public void Seeded_kills_are_taken_off_and_only_a_better_score_is_kept(string mode, int oldBest, int best)
	{
		PlayerPrefs.SetInt("1", oldBest);
		Level(mode);
		Viking.Hit(100);
		Do("wait 5.1");
		Assert.Contains("Peasants - 0\n", Printed);
		Assert.Equal(best, PlayerPrefs.GetInt("1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Combined_PeasantKills"));
	}

	[Fact]
	public void L13_a_low_touch_on_the_death_screen_goes_back_to_the_menu_with_new_unlocks()
	{
		Level("Berserker");
		Score.updateScore(1);
		Viking.Hit(100);
		// The touch at y 250 is ignored and the one at y 150 loads the menu. On loading, the menu
		// must mark Berserker unlocked but leave God locked.
		Do("wait 5.1", "tap 240 250");
		Assert.DoesNotContain("load menu", Printed);
		Do("tap 240 150");
		Assert.Contains("load menu", Printed);
		Assert.NotNull(Host.Find("MainMenu"));
		Assert.Equal("Unlocked", PlayerPrefs.GetString("Berserker"));
		Assert.NotEqual("Unlocked", PlayerPrefs.GetString("God"));
	}
}
