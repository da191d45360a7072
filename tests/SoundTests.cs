using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game with Run commands, then checks the shared log and scene objects.
/// </summary>
public class SoundTests : Game
{
	[Fact]
	public void MusicPlaysInTheMenuGoesOnThroughLoadingIsRemovedInALevelAndStopsWithSoundOff()
	{
		Run("pref Sound 1", "load StartMenu", "wait 0.1");
		Assert.Contains("sound: music on Music, looping", log);
		Assert.True(MenuManager.bgPlaying);
		GameObject music = Find("Music");
		Run("load Loading", "wait 0.1");
		// The menu's Music object must survive the load into Loading as the same instance, not be
		// rebuilt.
		Assert.Same(music, Find("Music"));
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		// One logged start means the music kept playing through Loading instead of restarting.
		Assert.Equal(1, Count("sound: music on Music, looping"));
		Run("load Level2", "wait 0.1");
		// Level2 removes the Music object.
		Assert.Null(Find("Music"));
		Run("load LevelComplete", "wait 0.3", "click 150 330", "wait 0.1");
		Assert.Equal("StartMenu", Scene);
		// Two starts are expected: one in the first menu and one after returning from
		// LevelComplete.
		Assert.Equal(2, Count("sound: music on Music, looping"));
		Run("pref Sound 0", "wait 0.1");
		Assert.Contains("sound stopped: music on Music", log);
	}

	[Fact]
	public void EffectSoundPlaysAndRestartsWhenItEnds()
	{
		// The birds clip plays once first. The 3.9 and 0.2 second waits bracket the point where it
		// ends and starts again looping.
		Run("pref Sound 1", "load Level2", "wait 3.9");
		Assert.Contains("sound: birds once on Birds", log);
		Assert.DoesNotContain("sound: birds on Birds, looping", log);
		Run("wait 0.2");
		Assert.Contains("sound: birds on Birds, looping", log);
	}

	[Fact]
	public void SoundOffSilencesEffectsMusicAndTheEngine()
	{
		Run("pref Sound 0", "load Level2", "wait 1");
		Assert.Null(Find("Birds"));
		Assert.False(MenuManager.bgPlaying);
		// No log line may begin with "sound" at all.
		Assert.DoesNotContain(log, l => l.StartsWith("sound"));
	}

	[Fact]
	public void EngineSourcePlaysTheCrashSoundKeepsFlagsAndStopsAndResumesWithTheSoundSetting()
	{
		Run("pref Sound 1", "load Level2", "wait 0.1");
		Assert.Contains("sound: engine once on truck1", log);
		GameObject truck = Find("truck1");
		truck.SendMessage("StartSound");
		Assert.True(SoundOn(truck));
		truck.SendMessage("StopSound");
		Assert.False(SoundOn(truck));
		truck.SendMessage("tankSound", true);
		Assert.True(multitouch.tank);
		truck.SendMessage("StartSound");
		Run("wait 3", "pref Sound 0", "wait 0.1");
		Assert.Contains("sound stopped: engine on truck1", log);
		Run("pref Sound 1", "wait 0.1");
		// Exactly two looping engine starts must appear by the end.
		Assert.Equal(2, Count("sound: engine on truck1, looping"));
	}
}
