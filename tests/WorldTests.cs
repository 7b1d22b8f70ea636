/*
 * Seeds medals in prefs and drives WorldSelection and the level selection scenes. The tests check
 * medal totals, world locks and their thresholds, and the swiping panel strip on normal and wide
 * screens. They also check that a tap opens a world and a swipe does not, and that level buttons
 * show medals, load their level and shift with aspect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// Clears prefs and marks each given level as won with a medal; no arguments means no medals.
	/// </summary>
	static void Medals(params int[] levels)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetFloat("totalGameTimePassed", 0f);
		foreach (int level in levels)
			PlayerPrefs.SetInt("MedalForLevel_" + level, 1);
	}

	[Fact]
	public void WorldOverviewCountsMedalsAndOpensLocks()
	{
		// Three medals open world 2 but not world 3; world 1 shows 3 of its 5.
		Medals(1, 2, 3);
		Play.Load("WorldSelection");
		Play.Wait(0.1f);
		Assert.Equal("3", Play.Text("MedalTotal"));
		Assert.Equal(3, PlayerPrefs.GetInt("playerMedal"));
		Assert.False(Play.Find("lock_2").activeSelf);
		Assert.True(Play.Find("lock_3").activeSelf);
		Assert.Equal("3/5", Play.Text("medals_1"));
		Assert.Equal("0/5", Play.Text("medals_2"));
		// A locked world shows the medals it needs, six for world 3.
		Assert.Equal(" x  6", Play.Text("medals_3"));
	}

	[Fact]
	public void EachWorldOpensAtItsThreshold()
	{
		// World w opens at 3 × (w - 1) medals, so it stays locked with one fewer and opens at
		// exactly that many.
		int[] thresholds = { 3, 6, 9, 12, 15 };
		for (int world = 2; world <= 6; world++)
		{
			int needed = thresholds[world - 2];
			Medals(Enumerable.Range(1, needed - 1).ToArray());
			Play.Load("WorldSelection");
			Assert.True(Play.Find("lock_" + world).activeSelf);
			Medals(Enumerable.Range(1, needed).ToArray());
			Play.Load("WorldSelection");
			Assert.False(Play.Find("lock_" + world).activeSelf);
		}
	}

	[Fact]
	public void MedalOfLevel30IsCounted()
	{
		Medals(30);
		Play.Load("WorldSelection");
		Play.Wait(0.1f);
		Assert.Equal("1", Play.Text("MedalTotal"));
		Assert.Contains("We have 1 medal(s) in total.", Play.Log);
	}

	[Fact]
	public void SwipeSnapsTheStripToTheNextPanel()
	{
		Medals();
		Play.Load("WorldSelection");
		var strip = Play.Find("Strip").transform;
		// A 5-unit drag to the left snaps the strip one panel, from 0 to -9, and updates the title
		// and the bulb.
		Play.Press(2f, 0f);
		Play.Move(-3f, 0f);
		Play.Release();
		Play.Wait(0.5f);
		Assert.Equal(-9f, strip.position.x);
		Assert.Equal("Level 2", Play.Text("LevelTitle"));
		Assert.Equal(-2f, Play.Find("Bulb").transform.position.x);
		// A right swipe returns to panel 0; another right swipe at the first panel stays at 0.
		Play.Press(-3f, 0f);
		Play.Move(2f, 0f);
		Play.Release();
		Play.Wait(0.5f);
		Assert.Equal(0f, strip.position.x);
		Assert.Equal("Level 1", Play.Text("LevelTitle"));
		Play.Press(-3f, 0f);
		Play.Move(2f, 0f);
		Play.Release();
		Play.Wait(0.5f);
		Assert.Equal(0f, strip.position.x);
	}

	[Fact]
	public void ShortAndLongSwipesBothLandOnTheNextPanel()
	{
		Medals();
		Play.Load("WorldSelection");
		var strip = Play.Find("Strip").transform;
		// Drags of 1.2 and 6 units each move exactly one panel, so two swipes reach -18.
		foreach (float distance in new[] { 1.2f, 6f })
		{
			Play.Press(3f, 0f);
			Play.Move(3f - distance, 0f);
			Play.Release();
			Play.Wait(0.5f);
		}
		Assert.Equal(-18f, strip.position.x);
		Assert.Equal("Level 3", Play.Text("LevelTitle"));

		// On this wider screen a 27-unit drag moves three panels of 9, from 0 to -27 and then to
		// -54.
		Program.Command("screen 2560 1080");
		Play.Load("WorldSelection");
		strip = Play.Find("Strip").transform;
		foreach (var (x, title) in new[] { (-27f, "Level 4"), (-54f, "Coming Soon...") })
		{
			// Move(0, 0) adds a midpoint to the drag.
			Play.Press(13.5f, 0f);
			Play.Move(0f, 0f);
			Play.Move(-13.5f, 0f);
			Play.Release();
			Play.Wait(0.5f);
			Assert.Equal(x, strip.position.x);
			Assert.Equal(title, Play.Text("LevelTitle"));
		}
		// A right swipe then takes the strip back one panel to -45.
		Play.Press(-3f, 0f);
		Play.Move(2f, 0f);
		Play.Release();
		Play.Wait(0.5f);
		// Restores the default screen for later tests.
		Program.Command("screen 1280 768");
		Assert.Equal(-45f, strip.position.x);
	}

	[Fact]
	public void TappingAWorldOpensItsLevelSelection()
	{
		Medals();
		Play.Load("WorldSelection");
		// The first tap, 0.3 s after load, is expected not to open the world; the second loads it
		// 0.4 to 0.6 s later.
		Play.Wait(0.3f);
		Play.Tap(0f, 0f);
		Play.Wait(1f);
		Assert.Equal("WorldSelection", Application.loadedLevelName);
		Play.Tap(0f, 0f);
		Play.Wait(0.4f);
		Assert.Equal("WorldSelection", Application.loadedLevelName);
		Play.Wait(0.2f);
		Assert.Equal("level_Selection_ep1", Application.loadedLevelName);
	}

	[Fact]
	public void ASwipeEndingOnAWorldDoesNotOpenIt()
	{
		Medals();
		Play.Load("WorldSelection");
		Play.Wait(1f);
		// A 2-unit swipe that ends on the world panel must not load it.
		Play.Press(1f, 0f);
		Play.Move(-1f, 0f);
		Play.Release();
		Play.Wait(1f);
		Assert.Equal("WorldSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonsShowMedalsAndLoadTheirLevel()
	{
		Medals(6);
		// Level 7 has the key set to 0 and level 8 has none, which gives medalOff and a hidden
		// medal.
		PlayerPrefs.SetInt("MedalForLevel_7", 0);
		Play.Load("level_Selection_ep2");
		Play.Wait(0.1f);
		Assert.Equal("medalOn", Play.Find("medal_6").GetComponent<Renderer>().material.name);
		Assert.Equal("medalOff", Play.Find("medal_7").GetComponent<Renderer>().material.name);
		Assert.False(Play.Find("medal_8").GetComponent<Renderer>().enabled);
		// The middle button of episode 2 loads level_8.
		Play.Tap(0f, 0f);
		Play.Wait(0.5f);
		Assert.Equal("level_8", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonsShiftForTheScreenAspect()
	{
		Program.Command("screen 1920 1080");
		Play.Load("level_Selection_ep1");
		Play.Wait(0.1f);
		float left = Play.Find("__button_1").transform.position.x, right = Play.Find("__button_5").transform.position.x;
		Program.Command("screen 1280 768");
		// At 1920/1080 the outer buttons move out by (1.778 - 1.67) × 3.4, about 0.37, to about
		// ±8.37.
		Assert.Equal(-8f - (1920f / 1080f - 1.67f) * 3.4f, left, 3);
		Assert.Equal(8f + (1920f / 1080f - 1.67f) * 3.4f, right, 3);
	}
}
