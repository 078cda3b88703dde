// Stand-in for the SpriteText text plug-in: setting Text prints "<object name>: <text>"; that
// line is the display.
using System;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	string text = "";

	public string Text
	{
		get { return text; }
		set
		{
			text = value;
			Console.WriteLine(name + ": " + value);
		}
	}
}
