using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, empty PlayerPrefs and a seeded Random, loads a scene
/// through the example's builders and drives it with the example's input commands. Whatever the
/// game prints is kept; a script's exception fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter printed = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 1;
		Console.SetOut(printed);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("exception in", Printed);
	}

	protected string Printed { get { return printed.ToString(); } }

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	protected static void Menu() { Program.Start(); }

	/// <summary>Loads level01 in a mode, as the menu's mode buttons leave it, and runs its first frame.</summary>
	protected static void Level(string mode = "Normal")
	{
		Load(mode);
		Do("wait 0");
	}

	/// <summary>Loads level01 without running a frame, so a test can set a value as the editor would.</summary>
	protected static void Load(string mode)
	{
		PlayerPrefs.SetString("Mode", mode);
		Scenes.Register();
		Host.Load("level01");
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Host.Find(name).GetComponent<T>();
	}

	protected static VikingJoystickControle Viking { get { return Get<VikingJoystickControle>("Viking"); } }
	protected static ScoreScript Score { get { return Get<ScoreScript>("score"); } }

	protected static List<SimpleAiMunk> Enemies(Predicate<SimpleAiMunk> which = null)
	{
		List<SimpleAiMunk> found = new List<SimpleAiMunk>();
		foreach (SimpleAiMunk ai in UnityEngine.Object.FindObjectsOfType(typeof(SimpleAiMunk)))
			if (ai.CompareTag("Enemy") && (which == null || which(ai)))
				found.Add(ai);
		return found;
	}

	/// <summary>Moves an enemy to (x, 0, z).</summary>
	protected static SimpleAiMunk Place(SimpleAiMunk enemy, float x, float z)
	{
		enemy.transform.position = new Vector3(x, 0, z);
		return enemy;
	}

	protected static SimpleAiMunk Spawn(string prefab, float x, float z)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab), new Vector3(x, 0, z), Quaternion.identity);
		Viking.updateListOfEnemies();
		return go.GetComponent<SimpleAiMunk>();
	}

	/// <summary>Drops a power box 2 units ahead of the Viking, smashes it and walks into its power.</summary>
	protected static void TakePower(string power)
	{
		Spawn("Props/box01" + power + "_obstacle", Viking.transform.position.x, Viking.transform.position.z + 2);
		Do("wait 0", "tap Melee", "hold 60 90 0.2");
	}

	/// <summary>Removes the enemies that the level spawned at its start.</summary>
	protected static void ClearEnemies()
	{
		foreach (SimpleAiMunk ai in Enemies())
			UnityEngine.Object.Destroy(ai.gameObject);
		Do("wait 0");
		Viking.updateListOfEnemies();
	}
}
