/*
 * Plays the loading scene on a 640x360 screen and checks its layout, its turning wheel, its ad
 * request and the level it goes on to.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class LoadingTests : Game
{
	[Fact]
	public void LaysOutSlidesInAsksForAnAdAndLoadsTheLevel()
	{
		Run("screen 640 360", "pref Level 3", "load Loading", "wait 0.1");
		// The wheel angle is read at 0.1 s and again 0.8 s later, and must have grown. The level
		// loads between 0.9 and 1.1 s.
		float turned = Wheel();
		Run("wait 0.8");
		Assert.True(Wheel() > turned);
		Assert.Equal(new Rect(0, 0, 640, 360), Find("Loading").guiTexture.pixelInset);
		Assert.Equal(new Rect(0, 0, 128, 32), Find("LoadingText").guiTexture.pixelInset);
		Assert.Equal(0.4f, Find("Title").transform.position.x);
		Assert.Equal(0.32f, Find("Logo").transform.position.x);
		Assert.Contains("ad asked for: MENU", log);
		Run("wait 0.2");
		Assert.Equal("Level3", Scene);
	}

	/// <summary>The wheel's rotation, once it is drawn at the centre of the 640x360 screen.</summary>
	static float Wheel()
	{
		// Single fails if the wheel was drawn more than once or not at all. Its x of 280 plus half
		// its 80 width puts it at 320, mid-width.
		string wheel = Engine.drawn.Single(d => d.StartsWith("texture wheel "));
		Assert.StartsWith("texture wheel (x:280, y:144, width:80, height:80) rotated ", wheel);
		// The angle is the last word, parsed with the invariant culture so a decimal point reads
		// alike under any locale.
		return float.Parse(wheel.Substring(wheel.LastIndexOf(' ') + 1), CultureInfo.InvariantCulture);
	}

	[Fact]
	public void WithLevelUnsetLevel0IsNotLoaded()
	{
		// An unset Level pref reads as 0, yet after 1.5 s the scene must still be Loading, with no
		// Level0 anywhere in the log.
		Run("load Loading", "wait 1.5");
		Assert.Equal("Loading", Scene);
		Assert.DoesNotContain(log, l => l.Contains("Level0"));
	}
}
