// The start: does the engine's part for the game's scripts on the engine stand-in. It builds the scenes and
// prefabs, runs the frames, feeds the player's input from commands, one a line, and prints what the game does.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	static string last;
	static int repeats;

	public static int Main(string[] args)
	{
		Engine.Output = Print;
		Scenes.Start();
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			Print("> " + line.Trim());
			Run(line);
		}
		Print(null);
		return 0;
	}

	/// <summary>Prints a line; a line the same as the one before is counted instead.</summary>
	static void Print(string line)
	{
		if (line == last && line != null) { repeats++; return; }
		if (repeats > 0) Console.WriteLine("  (the line above {0} more times)", repeats);
		repeats = 0;
		last = line;
		if (line != null) Console.WriteLine(line);
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command against the engine; an unknown command or name is reported.</summary>
	public static void Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		GameObject a = w.Length > 1 ? GameObject.Find(w[1]) ?? Engine.FindAny(w[1]) : null;
		switch (w.Length == 0 ? "" : w[0] + "/" + (w.Length - 1))
		{
		case "pref/2": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
		case "load/1": Application.LoadLevel(w[1]); Engine.Frame(); break;
		case "wait/1": for (int i = (int)Math.Round(F(w[1]) / Engine.step); i > 0; i--) Engine.Frame(); break;
		case "click/2": Engine.Mouse(F(w[1]), F(w[2]), true); Engine.Frame(); Engine.Mouse(F(w[1]), F(w[2]), false); Engine.Frame(); break;
		case "drag/4": Engine.Mouse(F(w[1]), F(w[2]), true); Engine.Frame(); Engine.Mouse(F(w[3]), F(w[4]), false); Engine.Frame(); break;
		case "touch/4":
			TouchPhase phase;
			if (!Enum.TryParse(w[4], true, out phase)) { Print("unknown touch phase: " + w[4]); break; }
			Engine.SetTouch(int.Parse(w[1]), F(w[2]), F(w[3]), phase);
			Engine.Frame();
			break;
		case "trigger/2":
		case "collide/2":
			GameObject b = GameObject.Find(w[2]);
			if (a == null || b == null) { Print("no object named " + (a == null ? w[1] : w[2])); break; }
			if (w[0] == "trigger") Engine.Send(a, "OnTriggerEnter", b.collider);
			else Engine.Send(a, "OnCollisionEnter", new Collision { gameObject = b });
			Engine.Frame();
			break;
		case "move/4":
			if (a == null) { Print("no object named " + w[1]); break; }
			a.transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4]));
			break;
		case "show/1":
			if (a == null) { Print("no object named " + w[1]); break; }
			a.SetActive(true);
			Engine.Frame();
			break;
		case "screen/2": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); break;
		case "look/0": Look(); break;
		default: Print("unknown command: " + line.Trim()); break;
		}
	}

	/// <summary>The loaded scene, what was drawn in the last frame, the GUITextures shown, and PlayerPrefs.</summary>
	static void Look()
	{
		Print("scene: " + Application.loadedLevelName + ", screen " + Screen.width + "x" + Screen.height + ", time " + Time.time.ToString("0.00"));
		foreach (string d in Engine.drawn) Print("  drawn " + d + " (rect from the top left)");
		foreach (GUITexture t in Engine.Shown()) Print("  gui " + t.name + " " + t.GetScreenRect() + " (rect from the bottom left)");
		Print("  prefs " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
	}
}
