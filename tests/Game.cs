using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scenes as the start builds them, driven by the start's own commands.
/// </summary>
public abstract class Game
{
	protected readonly List<string> log = new List<string>();

	protected Game()
	{
		Scenes.Start();
		Engine.Output = log.Add;
		Screen.width = 1280;
		Screen.height = 720;
		MenuManager.bgPlaying = false;
		mute.mute1 = false;
		AudioListener.volume = 1;
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	/// <summary>Loads the level with sound on and presses its start button.</summary>
	protected void StartLevel(int level)
	{
		Run("pref Level " + level, "pref Sound 1", "load Level" + level, "click 100 40");
	}

	protected void LoadTank()
	{
		Run("trigger TruckTrigger TankBody");
	}

	protected static bool SoundOn(GameObject truck)
	{
		return (bool)typeof(SoundManager).GetField("soundOn", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(truck.GetComponent<SoundManager>());
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static bool Drawn(string part) { return Engine.drawn.Any(d => d.Contains(part)); }
	protected int Count(string line) { return log.Count(l => l == line); }
	protected static string Scene { get { return Application.loadedLevelName; } }
}
