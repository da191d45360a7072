/*
 * Plays the level scenes: start-up and the objective box, the clock, the cameras, loading the tank
 * onto the truck, reaching the destination with its score bands, and the collisions that fail a
 * level. Most tests go through StartLevel, which sets the level and sound prefs, loads the scene
 * and clicks its start button; LoadTank stands for the tank's body entering the truck's trigger.
 * Results are read from found objects, saved prefs, the scene name and the lines the engine logged
 * or drew.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	[Theory]
	[InlineData(2, "Truck2(Clone)")]
	[InlineData(0, "Truck1(Clone)")]
	public void StartSpawnsTheTruckDrivesTheTankAndShowsControlsOnTheStartButton(int truck, string spawned)
	{
		// The Truck pref picks which truck prefab spawns at TruckPosition. Before the start click
		// the tank is free and truck1 is held, and there is no gear lever or wheel yet.
		Run("pref Truck " + truck, "pref Level 2", "load Level2", "wait 0.1");
		Assert.Equal(Find("TruckPosition").transform.position, Find(spawned).transform.position);
		Assert.False(Find("TankA").GetComponent<JControlledCar>().held);
		Assert.True(Find("truck1").GetComponent<JControlledCar>().held);
		Assert.Null(Find("Gear"));
		Assert.False(Drawn("texture wheel"));
		Run("click 100 40");
		Assert.NotNull(Find("Gear"));
		Assert.Null(Find("startbtn"));
		Assert.Null(Find("boxGui"));
		Assert.False(Drawn("Transport"));
		Assert.True(Drawn("texture wheel"));
	}

	[Theory]
	[InlineData(1, 194.4f, true)]
	[InlineData(6, 194.4f, true)]
	[InlineData(2, 144f, false)]
	public void ObjectiveHasTwoStepsAndATallerBoxAtLevelsOneAndSix(int level, float boxHeight, bool twoSteps)
	{
		// Levels 1 and 6 show a second objective step and a box 194.4 high, 1.35 times the 144 of
		// other levels.
		Run("pref Level " + level, "load Level" + level, "wait 0.1");
		Assert.Equal(boxHeight, Find("boxGui").guiTexture.pixelInset.height, 2);
		Assert.Equal(twoSteps, Drawn("\"Objective :\""));
		Assert.Equal(twoSteps, Drawn("Drive and load the tank"));
		Assert.True(Drawn("Transport and park your truck"));
	}

	[Fact]
	public void ClockShowsElapsedTimeOnlyWhileItRestsInItsWindows()
	{
		StartLevel(2);
		Run("wait 1");
		// At 10 s the clock has left its window and sits at y 1.2, above the 0 to 1 viewport, so
		// no label is drawn at x 666.7. At 33 s it is back at 0.858 and the label shows the full
		// time, so counting went on while it was hidden.
		Assert.True(Drawn("label \"00:01\" (x:666.7"));
		Run("wait 9");
		Assert.False(Drawn("(x:666.7"));
		Assert.Equal(1.2f, Find("Clock").transform.position.y);
		Run("wait 23");
		Assert.True(Drawn("label \"00:33\" (x:666.7"));
		Assert.Equal(0.858f, Find("Clock").transform.position.y);
	}

	[Fact]
	public void CamerasFollowTankThenTruckAndSecondCameraEasesToItsOffset()
	{
		StartLevel(1);
		// The main camera follows the tank until loading, then truck1. After the move command, 6 s
		// lets both cameras catch up, the second to within 12 units of truck2 plus (5, 16, 45).
		newsmoothfollow follow = GameObject.FindWithTag("MainCamera").GetComponent<newsmoothfollow>();
		Assert.Equal(Find("TankA").transform, follow.Player1);
		LoadTank();
		Transform truck = Find("truck1").transform;
		Assert.Equal(truck, follow.Player1);
		Run("move truck1 0 0 300", "wait 6");
		Assert.InRange((follow.transform.position - truck.position).magnitude, 15, 30);
		Vector3 offset = Find("truck2").transform.position + new Vector3(5, 16, 45);
		Assert.InRange((Find("Camera2").transform.position - offset).magnitude, 0, 12);
		Assert.True(Drawn("(x:540, y:36, width:100, height:50)"));
	}

	[Fact]
	public void LoadingTheTankReleasesTheTruckAndHidesTheRamp()
	{
		StartLevel(1);
		LoadTank();
		// Loading swaps TankA for a Tank prefab clone, frees the truck and turns its sound on. The
		// ramp object is still there 1.4 s after its up animation is logged and gone by 1.6 s. The
		// looping engine sound has started by 3.1 s.
		Assert.Null(Find("TankA"));
		Assert.NotNull(Find("Tank(Clone)"));
		GameObject truck = Find("truck1");
		Assert.False(truck.GetComponent<JControlledCar>().held);
		Assert.True(SoundOn(truck));
		Assert.Contains("animation: truckBackAnim plays upTB", log);
		Run("wait 1.4");
		Assert.NotNull(Find("truckBackAnim"));
		Run("wait 0.2");
		Assert.Null(Find("truckBackAnim"));
		Run("wait 1.5");
		Assert.Contains("sound: engine on truck1, looping", log);
	}

	[Theory]
	[InlineData(6, "TruckTrigger", "TankBody", "ankB(Clone)")]
	[InlineData(1, "ObTrigger", "TankBody", "Tank(Clone)")]
	[InlineData(1, "TruckTrigger", "Road", null)]
	public void TankLoadsByP2AtLevelSixAndThroughObButNotByAnotherTag(int level, string trigger, string collider, string spawned)
	{
		StartLevel(level);
		Run("trigger " + trigger + " " + collider);
		// TankA stays exactly when nothing spawns. At level 6 the clone is ankB(Clone), ObTrigger
		// loads just as TruckTrigger does, and a Road collider loads nothing.
		Assert.Equal(spawned == null, Find("TankA") != null);
		if (spawned != null)
		{
			Assert.NotNull(Find(spawned));
			Assert.Equal(Find("truck1").transform, Find("Main Camera").GetComponent<newsmoothfollow>().Player1);
		}
	}

	[Fact]
	public void ReachingTheDestinationMarksTheLevelAndAwardsTheScore()
	{
		Run("pref HighScore 500");
		StartLevel(3);
		LoadTank();
		Run("trigger Destination truckBed");
		// Level 3 sets ach3, and the 3000 award is added to the preset high score of 500, giving
		// 3500.
		Assert.Equal(1, PlayerPrefs.GetInt("ach3"));
		Assert.Equal(3000, PlayerPrefs.GetInt("Score"));
		Assert.Equal(3500, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal("LevelComplete", Scene);
	}

	[Theory]
	[InlineData(120.9f, 3000)]
	[InlineData(121f, 2000)]
	[InlineData(180.5f, 2000)]
	[InlineData(181f, 1000)]
	[InlineData(-1f, 0)]
	public void AwardFollowsTheTimeBands(float seconds, int award)
	{
		Run("pref HighScore 100", "load Level2", "wait 0.1");
		// timescore is set right after the load, so the award follows it alone. Under 121 s gives
		// 3000, 121 to at least 180.5 gives 2000, and 181 or more gives 1000. A negative time
		// gives 0 and leaves the high score at 100.
		newsmoothfollow.timescore = seconds;
		GameObject.FindWithTag("GameManager").SendMessage("LevelComplete");
		Assert.Equal(award, PlayerPrefs.GetInt("Score"));
		Assert.Equal(award == 0 ? 100 : 100 + award, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void TouchingTheGroundFailsTheLevel()
	{
		StartLevel(2);
		Run("collide TankA Ground", "wait 0.1");
		Assert.Equal("LevelFails", Scene);
	}

	/// <summary>
	/// A body collision fails the level on Ground or Road but not on another tag such as Arrow,
	/// while the TankGuard trigger fails only on Ground.
	/// </summary>
	[Theory]
	[InlineData("collide TankA Road", "LevelFails")]
	[InlineData("collide TankA Arrow", "Level2")]
	[InlineData("trigger TankGuard Ground", "LevelFails")]
	[InlineData("trigger TankGuard Road", "Level2")]
	public void OnlyGroundOrRoadFailsAndTheTankGuardOnlyByGround(string command, string scene)
	{
		StartLevel(2);
		Run(command, "wait 0.1");
		Assert.Equal(scene, Scene);
	}

	[Fact]
	public void CollidersAndArmscarFollowTheTankThenTheTruck()
	{
		StartLevel(1);
		Run("wait 0.1");
		// Before loading, the wire wall is on while the bound wall, col2 and the mine are off.
		// After the truck's move to 300 0 100 these swap, and col1 is off.
		Assert.True(Find("WireWall1").collider.enabled);
		Assert.False(Find("bounWallB1").collider.enabled);
		Assert.False(Find("col2").collider.enabled);
		Assert.False(Find("landminef2").collider.enabled);
		LoadTank();
		Run("move truck1 300 0 100", "wait 0.5");
		Assert.False(Find("WireWall1").collider.enabled);
		Assert.True(Find("bounWallB1").collider.enabled);
		Assert.True(Find("col2").collider.enabled);
		Assert.False(Find("col1").collider.enabled);
		Assert.True(Find("landminef2").collider.enabled);
		Run("move truck1 310 0 100", "wait 0.5");
		// The further move to 310 0 100 sets off armscar1's animation exactly once and scrolls the
		// direction arrow's texture offset past 1.
		Assert.Equal(1, Count("animation: armscar1 plays GAnimClip1"));
		Assert.True(Find("PDirection1").renderer.materials[0].GetTextureOffset("_MainTex").x > 1);
	}
}
