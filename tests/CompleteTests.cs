/*
 * Plays the level-complete screen from saved prefs and reads back what it drew, logged, saved and
 * loaded. Complete sets the level, the score and a high score of 9000 before the load, then lets
 * 1.5 seconds pass so the buttons have slid in before any click. OffScreen treats a texture as
 * hidden when its screen rect starts at or past the 1280-pixel width.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CompleteTests : Game
{
	void Complete(int level, int score)
	{
		Run("pref Level " + level, "pref Score " + score, "pref HighScore 9000", "load LevelComplete", "wait 1.5");
	}

	static bool OffScreen(string name) { return Find(name).guiTexture.GetScreenRect().x >= Screen.width; }

	[Fact]
	public void ShowsStarsScoresAndAchievementsAndLeadsOnToTheNextLevel()
	{
		Run("pref ach4 1");
		Complete(4, 2000);
		Assert.True(Drawn("label \"SCORE \""));
		Assert.True(Drawn("label \": 2000\""));
		Assert.True(Drawn("label \"TOTAL SCORE \""));
		Assert.True(Drawn("label \": 9000\""));
		Assert.Null(Find("star3"));
		Assert.NotNull(Find("star2"));
		Assert.Contains("achievement reported: level 4", log);
		Assert.Contains("popup ad asked for: LEVEL_COMPLETE", log);
		Assert.Contains("ad asked for: LEVEL_COMPLETE", log);
		// After the 1.5 s wait, next rests at viewport x 0.692, and the click at x 950 (about 0.74
		// of the 1280 width) falls on it.
		Assert.Equal(0.692f, Find("next").transform.position.x);
		Assert.True(OffScreen("home") && OffScreen("allLevelsDone"));
		Run("click 950 400");
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Loading", Scene);
	}

	[Theory]
	[InlineData(3000, 3, "star star2 star3")]
	[InlineData(2000, 2, "star star2")]
	[InlineData(1000, 1, "star")]
	[InlineData(1234, 3, "")]
	public void StarsAndTheirSoundsFollowTheScore(int score, int stars, string sounds)
	{
		// For 1234 the asserts expect three stars but no star sound. Sounds are compared by the
		// second word of each "sound: star" log line.
		Complete(2, score);
		Assert.Equal(stars, new[] { "star1", "star2", "star3" }.Count(s => Find(s) != null));
		Assert.Equal(sounds, string.Join(" ", log.Where(l => l.StartsWith("sound: star")).Select(l => l.Split(' ')[1])));
	}

	[Theory]
	[InlineData(150, 400, "Level4")]
	[InlineData(150, 330, "StartMenu")]
	[InlineData(900, 330, "LevelComplete")]
	public void RetryMenuAndShareWorkOnlyOnceTheButtonsAreIn(float x, float y, string scene)
	{
		// The first click comes straight after the load and must change nothing; 0.2 s later the
		// same point acts.
		Run("pref Level 4", "load LevelComplete", "click " + x + " " + y);
		Assert.Equal("LevelComplete", Scene);
		// bgPlaying is forced on so the test can see the menu button clear it while retry and
		// share leave it on.
		MenuManager.bgPlaying = true;
		Run("wait 0.2", "click " + x + " " + y);
		Assert.Equal(scene, Scene);
		Assert.Equal(scene != "StartMenu", MenuManager.bgPlaying);
		Assert.Equal(scene == "LevelComplete", log.Contains("share asked for"));
	}

	[Fact]
	public void AtLevelTenTheHomeButtonLeadsToMenuAndKeepsTheLevel()
	{
		// At level 10, home takes next's slot at x 0.692 and next stays off screen, so the same
		// click goes to the menu and the saved level stays 10.
		Complete(10, 3000);
		Assert.Equal(0.692f, Find("home").transform.position.x);
		Assert.True(OffScreen("next"));
		Run("click 950 400");
		Assert.Equal("Menu", Scene);
		Assert.Equal(10, PlayerPrefs.GetInt("Level"));
	}
}
