/*
 * Loads Level2 and checks its scenery: the arrow that points at the destination, timed blasts, the
 * gate and its jeeps, the message text, and a few triggers that only log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : Game
{
	[Fact]
	public void ArrowTurnsLevelTowardTheDestination()
	{
		Run("load Level2");
		// The arrow is tilted on x and z first. 2 s later both are zero and y is 302.55 (360 -
		// 57.45), to whole degrees.
		Find("Arrow").transform.rotation = Quaternion.Euler(30, 0, 10);
		Run("wait 2");
		Vector3 angles = Find("Arrow").transform.eulerAngles;
		Assert.Equal(360 - 57.45f, angles.y, 0);
		Assert.Equal(0, angles.x);
		Assert.Equal(0, angles.z);
	}

	[Fact]
	public void BlastGoesOffAtOneOfTheFivePointsEveryEightSeconds()
	{
		// There is no blast by 7.9 s. By 8.1 s there is one, at one of the points b1 to b5, with a
		// single sound, and a second comes by 16.1 s.
		Run("load Level2", "wait 7.9");
		Assert.Null(Find("Explosion_05(Clone)"));
		Run("wait 0.2");
		Vector3 at = Find("Explosion_05(Clone)").transform.position;
		Assert.Contains(at, new[] { "b1", "b2", "b3", "b4", "b5" }.Select(b => Find(b).transform.position));
		Assert.Single(log, l => l.StartsWith("sound: blast at"));
		Run("wait 8");
		Assert.Equal(2, log.Count(l => l.StartsWith("sound: blast at")));
	}

	[Fact]
	public void GateOpensOnTheFirstEntryOnlyAndTheJeepsFollow()
	{
		// The second entry opens nothing more. jeep1 starts between 6.0 and 6.2 s after the
		// entries, and jeep2 between 28.2 and 28.4 s.
		Run("load Level2", "wait 0.1", "trigger GateTrigger Road", "trigger GateTrigger Road", "wait 6");
		Assert.Equal(1, Count("animation: gate01 plays gateAnim"));
		Assert.Equal(0, Count("animation: jeep1 plays JeepAnim"));
		Run("wait 0.2");
		Assert.Equal(1, Count("animation: jeep1 plays JeepAnim"));
		Run("wait 22");
		Assert.Equal(0, Count("animation: jeep2 plays JeepAnim"));
		Run("wait 0.2");
		Assert.Equal(1, Count("animation: jeep2 plays JeepAnim"));
	}

	[Theory]
	[InlineData(1280, 720, 49)]
	[InlineData(800, 1280, 33)]
	public void TextSizeFollowsTheScreenAndTheMessageSetsTheText(int width, int height, int size)
	{
		Run("screen " + width + " " + height, "load Level2", "wait 0.1");
		GameObject message = Find("Message");
		// The portrait 800x1280 screen gets 33 against 49 on 1280x720, so the size does not just
		// follow screen height. The GuiText message replaces the text.
		Assert.Equal(size, message.GetComponent<GUIText>().fontSize);
		message.SendMessage("GuiText", "Go!");
		Assert.Equal("Go!", message.GetComponent<GUIText>().text);
	}

	[Fact]
	public void SmallTriggersSendAndLog()
	{
		// The four trigger entries yield only two one-shot engine sounds and one each of "true"
		// and "Yes", so not every entry writes every line.
		Run("pref Sound 1", "load Level2", "wait 0.1", "trigger CrashZone Road", "trigger TriggerE col1", "trigger TriggerE Road", "trigger TriggerTank2 Road");
		Assert.Equal(2, Count("sound: engine once on truck1"));
		Assert.Equal(1, Count("true"));
		Assert.Equal(1, Count("Yes"));
	}
}
