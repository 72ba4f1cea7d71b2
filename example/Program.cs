using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the level and plays the player's typed commands, one a line, printing
/// the screen where it changed.
/// </summary>
public static class Program
{
	public const float FrameTime = 0.1F;
	static string screen;

	public static void Main()
	{
		Load();
		string line;
		while ((line = Console.ReadLine()) != null)
			Play(line);
	}

	public static void Load()
	{
		Engine.RegisterLevel(Level.Name, Level.Build);
		Application.LoadLevel(Level.Name);
		// The first frame loads the level, the second starts it.
		Engine.Frame(FrameTime);
		Engine.Frame(FrameTime);
		screen = null;
		Show();
	}

	/// <summary>
	/// walk NAME (or walk Wall/3, onto the wall's child 3), press KEY, wait SECONDS.
	/// </summary>
	public static void Play(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		KeyCode key;
		float seconds;
		if (words[0] == "walk")
		{
			GameObject player = GameObject.Find("First Person Controller");
			Transform target = Find(argument);
			if (target == null)
				Console.WriteLine("There is no " + argument + " here.");
			else if (player == null || !player.GetComponent<CharacterMotor>().enabled)
				Console.WriteLine("You can't move now.");
			else
				player.transform.position = target.position;
		}
		else if (words[0] == "press" && Enum.TryParse(argument, true, out key))
			Engine.Press(key);
		else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 2; i--)
				Engine.Frame(FrameTime);
		}
		else
			Console.WriteLine("Unknown command: " + line);
		// Frames enough for what the player carries to follow, and a trigger to answer.
		Engine.Frame(FrameTime);
		Engine.Frame(FrameTime);
		Show();
	}

	static Transform Find(string name)
	{
		string[] path = name.Split('/');
		GameObject obj = GameObject.Find(path[0]);
		int child;
		if (obj == null || path.Length == 1)
			return obj == null ? null : obj.transform;
		if (path.Length == 2 && int.TryParse(path[1], out child) && child >= 0 && child < obj.transform.childCount)
			return obj.transform.GetChild(child);
		return null;
	}

	static void Show()
	{
		string now = string.Join("\n", Engine.Drawn.Concat(UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled).Select(t => t.text)));
		if (now != screen)
			Console.WriteLine("--- screen ---\n" + (screen = now));
	}
}
