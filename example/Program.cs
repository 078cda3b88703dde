// The host part: plays Unity's role for the game's scripts. It loads the menu, then reads one
// command a line from standard input and runs 1/30 s frames:
//   tap NAME | tap X Y | hold X Y SECONDS | key NAME | wait SECONDS | send OBJECT METHOD
// It ends at the end of input or when the game quits.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const float FrameTime = 1f / 30;

	public static void Main()
	{
		Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Start()
	{
		Scenes.Register();
		Host.Load("menu");
	}

	public static void Command(string line)
	{
		string[] word = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		KeyCode key;
		if (word.Length == 0)
			return;
		if (word[0] == "tap" && word.Length == 2)
		{
			GameObject button = Host.Find(word[1]);
			GUIQuadObj quad = button == null ? null : button.GetComponent<GUIQuadObj>();
			if (quad == null)
				Console.WriteLine("no button " + word[1]);
			else
				Hold(quad.rect.center, FrameTime);
		}
		else if (word[0] == "tap" && word.Length == 3)
			Hold(new Vector2(Number(word[1]), Number(word[2])), FrameTime);
		else if (word[0] == "hold" && word.Length == 4)
			Hold(new Vector2(Number(word[1]), Number(word[2])), Number(word[3]));
		else if (word[0] == "key" && word.Length == 2 && Enum.TryParse(word[1], out key))
		{
			Host.Keys(key);
			Run(FrameTime);
			Host.Keys();
		}
		else if (word[0] == "wait" && word.Length == 2)
			Run(Number(word[1]));
		else if (word[0] == "send" && word.Length == 3 && Host.Find(word[1]) != null)
			Host.Find(word[1]).SendMessage(word[2]);
		else
			Console.WriteLine("unknown command: " + line);
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>A touch that begins on the first frame and is held for the given time.</summary>
	static void Hold(Vector2 position, float seconds)
	{
		Host.Touches(new Touch { position = position, phase = TouchPhase.Began });
		Run(seconds);
		Host.Touches();
	}

	static void Run(float seconds)
	{
		for (int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime)); frames > 0 && !Host.quit; frames--)
			Host.Frame(FrameTime);
	}
}
