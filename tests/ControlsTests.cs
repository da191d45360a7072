/*
 * Drives the pause screen, the steering wheel and the gear lever with clicks, touches and drags on
 * the 1280x720 screen that Game sets up. The pause tests first freeze time and sound, so each
 * button's effect on Time.timeScale and AudioListener.volume can be read afterwards.
 */
using UnityEngine;
using Xunit;

public class ControlsTests : Game
{
	[Fact]
	public void PauseScreenCloseResumesTheGame()
	{
		StartLevel(2);
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Run("show PauseScreen", "click 700 400");
		Assert.Null(Find("PauseScreen"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Theory]
	[InlineData(150, 230, false, "Level2", 1)]
	[InlineData(320, 230, false, "Menu", 1)]
	[InlineData(700, 400, true, null, 0)]
	public void PauseScreenRetryAndHomeLoadAndSoundFollowsMute(float x, float y, bool muted, string scene, float volume)
	{
		StartLevel(2);
		Time.timeScale = 0;
		mute.mute1 = muted;
		Run("show PauseScreen");
		// The log is cleared after the pause screen shows, so only a load caused by the click
		// counts. With a null scene the check looks for a bare "scene loaded: " and expects none.
		log.Clear();
		Run("click " + x + " " + y);
		Assert.Equal(scene != null, log.Contains("scene loaded: " + scene));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(volume, AudioListener.volume);
	}

	[Fact]
	public void WheelTurnsWithTheFingerAndReturnsToZero()
	{
		StartLevel(2);
		Run("touch 1 232 300 began", "touch 1 400 177 moved");
		// The start touch and the move lie a quarter turn apart around the wheel, giving -90.
		// Released, the wheel comes back 44 degrees in 0.2 s, and the drawing shows the angle with
		// its sign flipped.
		Assert.Equal(-90, steerworking.wheelAngle, 0);
		Run("touch 1 400 177 ended", "wait 0.2");
		Assert.Equal(-46, steerworking.wheelAngle, 0);
		Assert.True(Drawn("texture wheel (x:49, y:360, width:365.7, height:365.7) rotated 46"));
	}

	[Fact]
	public void WheelIsClampedTo400Degrees()
	{
		StartLevel(2);
		// Each move is a further quarter turn in the first one's direction, five in all. That
		// makes 450 degrees, which the clamp holds at -400.
		Run("touch 1 232 300 began", "touch 1 400 177 moved", "touch 1 240 10 moved", "touch 1 60 177 moved", "touch 1 225 350 moved", "touch 1 400 177 moved");
		Assert.Equal(-400, steerworking.wheelAngle);
	}

	[Fact]
	public void LeverMovesLeftOnASwipe()
	{
		StartLevel(2);
		Run("drag 1150 150 1000 150");
		// The left position puts the inset x at -128/18, about -7.1. The y of -128/1.5 is the same
		// height the right position keeps in the second case below.
		Assert.Equal(new Rect(-128 / 18f, -128 / 1.5f, 128, 128), Find("Gear").guiTexture.pixelInset);
	}

	/// <summary>
	/// In the first case, the upward drag locks the lever up at y 128, so the sideways drag leaves
	/// x at 0. In the second, the lever stays right at x 128 through the vertical drag.
	/// </summary>
	[Theory]
	[InlineData("drag 1150 150 1150 300", "drag 1150 400 1300 400", 0, 128)]
	[InlineData("drag 1150 150 1300 150", "drag 1250 200 1250 50", 128, -128 / 1.5f)]
	public void LeverIsLockedSidewaysWhileUpAndUpAndDownWhileRight(string first, string second, float x, float y)
	{
		StartLevel(2);
		Run(first, second);
		Assert.Equal(new Rect(x, y, 128, 128), Find("Gear").guiTexture.pixelInset);
	}
}
