using UnityEngine;
using Xunit;

public class LoadingTests : Game
{
	[Fact]
	public void LaysOutSlidesInAsksForAnAdAndLoadsTheLevel()
	{
		Run("screen 640 360", "pref Level 3", "load Loading", "wait 0.9");
		Assert.Equal(new Rect(0, 0, 640, 360), Find("Loading").guiTexture.pixelInset);
		Assert.Equal(new Rect(0, 0, 128, 32), Find("LoadingText").guiTexture.pixelInset);
		Assert.Equal(0.4f, Find("Title").transform.position.x);
		Assert.Equal(0.32f, Find("Logo").transform.position.x);
		Assert.Contains("ad asked for: MENU", log);
		Run("wait 0.2");
		Assert.Equal("Level3", Scene);
	}

	[Fact]
	public void WithLevelUnsetLevel0IsNotLoaded()
	{
		Run("load Loading", "wait 1.5");
		Assert.Equal("Loading", Scene);
		Assert.Contains("Level 'Level0' (-1) couldn't be loaded because it has not been added to the build settings.", log);
	}
}
