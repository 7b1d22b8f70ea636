/*
 * Plays whole levels through taps and drags and checks the results. It covers placing and dragging
 * bombs, how wins, losses and retries are logged and stored, and the end-of-level buttons. It also
 * covers the pause sidebar, aspect-dependent layout, the objectives text, flying level creatures
 * and the tutorial hints. Each test starts from Play.Level or Play.Load, and these reset prefs,
 * the log and the random seed. Because screen size is global, tests that change it set it back to
 * 1280x768.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Tests rely on the order of Engine.Objects: Single for one bomb and Last for the newest.
	/// </summary>
	static GameObject[] Bombs() => Engine.Objects.Where(g => g.name == "sceneBomb").ToArray();

	[Fact]
	public void BombsArePlacedNudgedAndDraggedAgain()
	{
		Play.Level(2);
		// PlaceBomb drags to z - 1.3, so the bomb is expected exactly at (-1.8, 0); a green
		// channel of 1 marks a bomb that has been placed.
		Play.PlaceBomb(-1.8f, 0f);
		var first = Bombs().Single();
		Assert.Equal(-1.8f, first.transform.position.x, 3);
		Assert.Equal(0f, first.transform.position.z, 3);
		Assert.Equal(1f, first.GetComponent<Renderer>().material.color.g);
		Assert.Equal("1", Play.Text("bombCounter"));

		// A hand-driven drag from the bomb button; a finger at z = -1.3 puts the bomb at z = 0.
		Play.Press(5.75f, -3.8f);
		Play.Move(-3f, -1.3f);
		Play.Wait(0.05f);
		var second = Bombs().Last();
		// While it is still held, the dragged bomb shows a green channel of 0.
		Assert.Equal(0f, second.GetComponent<Renderer>().material.color.g);
		Play.Release();
		Play.Wait(0.05f);
		// After release the bomb is expected at x = -2, not at the -3 where it was dropped.
		Assert.Equal(-2f, second.transform.position.x, 3);
		Assert.Equal(1f, second.GetComponent<Renderer>().material.color.g);
		Assert.Equal("0", Play.Text("bombCounter"));
		// With the counter at 0, the bomb button is drawn at half alpha.
		Assert.Equal(0.5f, Play.Find("_bomb").GetComponent<Renderer>().material.color.a);

		// Pressing on the first bomb drags it again; a finger at (2, 2.7) leaves it at (2, 4),
		// which is 2.7 + 1.3.
		Play.Press(-1.8f, 0f);
		Play.Move(2f, 2.7f);
		Play.Release();
		Assert.Equal(2f, first.transform.position.x, 3);
		Assert.Equal(4f, first.transform.position.z, 3);

		// In a fresh level, a bomb dropped at (-1.2, -1.8) is expected to move to (-3.5, -0.6)
		// within 0.5 s and to show green 0.
		Play.Level(2);
		Play.PlaceBomb(-1.2f, -1.8f);
		Play.Wait(0.5f);
		var nudged = Bombs().Single();
		Assert.Equal(-3.5f, nudged.transform.position.x, 3);
		Assert.Equal(-0.6f, nudged.transform.position.z, 3);
		Assert.Equal(0f, nudged.GetComponent<Renderer>().material.color.g);
	}

	[Fact]
	public void DetonatingNextToEveryMonsterWinsTheMedal()
	{
		Play.Level(3);
		Play.PlaceBomb(-1.8f, 0f);
		Play.Detonate();
		Play.Wait(1f);
		// The crate goes within 1 s; the box and the win sequence need about 8 s more.
		Assert.False(Play.Find("TntCrate"));
		Play.Wait(8f);
		Assert.False(Play.Find("Box"));
		Assert.Contains("FastWin with one or more Goodguy is scene... Well done!", Play.Log);
		// The medal is stored as 1 under MedalForLevel_ plus the level number.
		Assert.Equal(1, PlayerPrefs.GetInt("MedalForLevel_3"));
		Assert.Equal(0f, Play.Find("WinPlane").transform.position.z);
		Assert.Contains("Won Medal :D", Play.Log);
		Assert.Equal(180f, Play.Find("medal").transform.localRotation.eulerAngles.y);
		Assert.Equal("boom", Play.Find("WinPlane").GetComponent<AudioSource>().clip.name);
		var particles = Play.Find("MedalParticles(Clone)");
		Assert.NotNull(particles);
		// On a win the sidebar is hidden and the medal particles remove themselves within 5 s.
		Assert.False(Play.Find("Sidebar").activeSelf);
		Play.Wait(5f);
		Assert.False(particles);

		// Pressing p, then b, then p again with one bomb placed must leave no bomb in the scene.
		Play.Level(3);
		Play.PlaceBomb(-1.8f, 0f);
		Program.Command("key p");
		Program.Command("key b");
		Program.Command("key p");
		Play.Wait(0.1f);
		Assert.Empty(Bombs());
	}

	[Fact]
	public void UsingMoreBombsThanAllowedWinsWithoutMedal()
	{
		Play.Level(4);
		Play.PlaceBomb(-1.8f, 0f);
		// The second bomb exceeds level 4's medal limit, so the level is won without a medal.
		Play.PlaceBomb(-8f, 3f);
		Play.Detonate();
		Play.Wait(9f);
		Assert.Contains("Sorry, no medal :(", Play.Log);
		Assert.Equal(0, PlayerPrefs.GetInt("MedalForLevel_4"));
		// The key exists with the value 0, so a level won without a medal differs from one never
		// won.
		Assert.True(PlayerPrefs.HasKey("MedalForLevel_4"));
		Assert.Contains("No Medal :(", Play.Log);
	}

	[Fact]
	public void LosingAGoodguyEndsTheLevelAndReloadsIt()
	{
		Play.Level(5);
		Play.PlaceBomb(6f, 4f);
		Play.Detonate();
		Play.Wait(0.05f);
		Assert.Equal("alarmed", Play.Find("Goodguy").GetComponent<Renderer>().material.mainTexture.name);
		Play.Wait(4f);
		Assert.Contains("You killed a goodguy. GAME OVER...", Play.Log);
		Assert.Equal("Oh no! A brainless has slipped!", Play.Text("loseText"));
		Assert.True(Play.Find("loseText").activeSelf);
		Play.Wait(5f);
		// Play.Log is cleared only by Play.Load, so the game's own reload adds a second level_5
		// scene line.
		Assert.Equal(2, Play.Log.Count(l => l == "-- scene level_5 --"));
	}

	[Fact]
	public void SpendingEveryBombWithMonstersLeftLoses()
	{
		Play.Level(5);
		// Bombs far from every monster cause a fast loss within 0.5 s, and the log line starts
		// with "2 - 2 -".
		Play.PlaceBomb(-8f, 3f);
		Play.PlaceBomb(-8f, 3f);
		Play.Detonate();
		Play.Wait(0.5f);
		// Bombs that do hit something delay the loss: it is absent after 11.1 s and logged by 12.6
		// s.
		Assert.Contains("2 - 2 - (fast lose) You ran out of bomb. GAME OVER...", Play.Log);
		Assert.Equal("Oops, You ran out of bombs!", Play.Text("loseText"));

		Play.Level(5);
		Play.PlaceBomb(4.5f, -3f);
		Play.PlaceBomb(4.5f, -3f);
		Play.Detonate();
		// The message must not appear yet at about 11.1 s of level time.
		Play.Wait(11f);
		Assert.DoesNotContain("You ran out of bomb. GAME OVER...", Play.Log);
		Play.Wait(1.5f);
		Assert.Contains("You ran out of bomb. GAME OVER...", Play.Log);
		Assert.Equal("Oops, You ran out of bombs!", Play.Text("loseText"));
	}

	[Fact]
	public void OneBombLeftAfterTheCountdownLetsThePlayerTryAgain()
	{
		Play.Level(6);
		Play.PlaceBomb(4.5f, -3f);
		Play.Detonate();
		// With one bomb unused when the countdown ends, the game offers a retry, hides the checker
		// board and does not reload the scene.
		Play.Wait(12.5f);
		Assert.Contains("1 bomb left. Try AGAIN...", Play.Log);
		Assert.False(Play.Find("checkerBoard").activeSelf);
		Assert.Single(Play.Log, l => l == "-- scene level_6 --");
	}

	static void Win(int level)
	{
		Play.Level(level);
		// Setting this static flag shows the win screen without playing the level; one second lets
		// it appear.
		WinLevelPlane.canAnimateWinScreen = true;
		Play.Wait(1f);
	}

	[Fact]
	public void EndOfLevelButtonsLoadTheNextLevelTheLevelSelectionOrTheSameLevel()
	{
		Win(7);
		// The three end buttons are at x = 3 (next level), 0 (level selection) and -3 (replay),
		// all at z = -2.
		Play.Tap(3f, -2f);
		Play.Wait(0.3f);
		Assert.Equal("level_8", Application.loadedLevelName);
		Win(7);
		Play.Tap(0f, -2f);
		Play.Wait(0.3f);
		Assert.Equal("level_Selection_ep2", Application.loadedLevelName);
		Win(7);
		Play.Tap(-3f, -2f);
		Play.Wait(0.3f);
		Assert.Equal("level_7", Application.loadedLevelName);
		// Win clears the log and loads level_7 once, so the replay button produces the second
		// scene line.
		Assert.Equal(2, Play.Log.Count(l => l == "-- scene level_7 --"));
	}

	[Fact]
	public void EveryFifthLevelReturnsToWorldSelection()
	{
		// After every fifth level, Next returns to WorldSelection instead of loading level n + 1.
		foreach (int level in new[] { 5, 10, 15, 20, 25, 30 })
		{
			Win(level);
			Play.Tap(3f, -2f);
			Play.Wait(0.3f);
			Assert.Equal("WorldSelection", Application.loadedLevelName);
		}
		Win(29);
		Play.Tap(0f, -2f);
		Play.Wait(0.3f);
		// Level 29 belongs to episode 6, as levels 26 to 30 do, just as level 7 belongs to episode
		// 2.
		Assert.Equal("level_Selection_ep6", Application.loadedLevelName);
	}

	[Fact]
	public void HudPausesSwitchesSoundAndLeaves()
	{
		Play.Level(9);
		var sidebar = Play.Find("Sidebar").transform;
		// The pause button at (-7.35, 4.8) sets timeScale to 0 and slides the sidebar from -8.35
		// to -4.7.
		Play.Tap(-7.35f, 4.8f);
		Play.Wait(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Find("pausePlane").activeSelf);
		Assert.Equal(-4.7f, sidebar.position.x, 0.01f);
		// The sound toggle sits 2.5 left of the sidebar, at -7.2 once the sidebar is open, and it
		// writes soundEnabled = 0 at once.
		Play.Tap(-2.5f + sidebar.position.x, 0f);
		Assert.Equal(0, PlayerPrefs.GetInt("soundEnabled"));
		Play.Wait(0.1f);
		Assert.Equal("soundOff", Play.Find("_sound").GetComponent<Renderer>().material.mainTexture.name);
		Play.Tap(-3.7f, 4.8f);
		Play.Wait(0.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Find("pausePlane").activeSelf);
		Assert.Equal(-8.35f, sidebar.position.x, 0.01f);

		// Key p toggles the same pause as the button.
		Program.Command("key p");
		Play.Wait(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(-4.7f, sidebar.position.x, 0.01f);
		Program.Command("key p");
		Assert.Equal(1f, Time.timeScale);
		// The first background command pauses and logs "paused"; the second, on return, leaves the
		// game paused with the sidebar open.
		Program.Command("background");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("paused", Play.Log);
		Play.Wait(0.5f);
		Program.Command("background");
		Play.Wait(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(-4.7f, sidebar.position.x, 0.01f);

		// With the sidebar open, (-7.2, 2) restarts the level and (-7.2, -2) leaves for
		// WorldSelection.
		Play.Tap(-7.2f, 2f);
		Play.Wait(0.1f);
		Assert.Equal(2, Play.Log.Count(l => l == "-- scene level_9 --"));
		Play.Tap(-7.35f, 4.8f);
		Play.Wait(0.5f);
		Play.Tap(-7.2f, -2f);
		Play.Wait(0.1f);
		Assert.Equal("WorldSelection", Application.loadedLevelName);
	}

	[Fact]
	public void SidebarStartFollowsTheScreenAspect()
	{
		// The sidebar's start x depends on aspect: 1024/768 gives about -5.90, 1280/800 gives
		// -7.35 and 1280/720 gives about -8.72.
		Program.Command("screen 1024 768");
		Play.Level(9);
		float narrow = Play.Find("Sidebar").transform.position.x;
		Program.Command("screen 1280 800");
		Play.Level(9);
		float sixteenByTen = Play.Find("Sidebar").transform.position.x;
		Program.Command("screen 1280 720");
		Play.Level(9);
		float wide = Play.Find("Sidebar").transform.position.x;
		// Restores the default screen for later tests; the positions were read before this.
		Program.Command("screen 1280 768");
		Assert.Equal(-8.35f + 1f + (1.67f - 1024f / 768f) * 4.3f, narrow, 3);
		Assert.Equal(-7.35f, sixteenByTen, 3);
		Assert.Equal(-8.35f - (1280f / 720f - 1.67f) * 3.4f, wide, 3);
	}

	[Fact]
	public void ObjectivesShowTheLevelAndTheBombsForTheMedal()
	{
		Play.Level(12);
		Assert.Equal("12", Play.Text("LevelNumber"));
		// Level 12's objectives ask for one bomb for the medal.
		Assert.Equal("1", Play.Text("BombsForMedal"));
		Play.Level(4);
		Assert.Equal("4", Play.Text("LevelNumber"));
	}

	static GameObject AwaitCreature()
	{
		GameObject creature = null;
		// Steps up to 7200 frames of 1/60 s, two minutes, until an NPC- object exists, and returns
		// null if none appears.
		for (int i = 0; i < 60 * 120 && creature == null; i++)
		{
			Engine.Frame(1f / 60f);
			creature = Engine.Objects.FirstOrDefault(g => g.name.StartsWith("NPC-"));
		}
		// The extra 3 s lets the creature fly into view before it is tapped.
		Play.Wait(3f);
		return creature;
	}

	[Fact]
	public void LevelCreatureFliesAcrossAndExplodesWhenTapped()
	{
		Play.Level(7);
		Play.Wait(4.5f);
		// No creature is expected in the first 4.6 s of level 7.
		Assert.Null(Engine.Objects.FirstOrDefault(g => g.name.StartsWith("NPC-")));
		var fly = AwaitCreature();
		Assert.Equal("NPC-Fly", fly.name);
		Play.Tap(fly.transform.position.x, fly.transform.position.z);
		// The tap destroys the fly at once, with no Wait, and spawns its explosion.
		Assert.False(fly);
		Assert.NotNull(Play.Find("FlyExplosion(Clone)"));
	}

	[Fact]
	public void CreatureAndExplosionFollowTheLevelBand()
	{
		// Each pair is the first level of a band and the creature kind expected there; the kind
		// names the object, the texture and the explosion.
		var bands = new[] { (3, "Crow"), (13, "Fly"), (18, "Crow"), (23, "Candy"), (28, "Alien") };
		foreach (var (level, kind) in bands)
		{
			Play.Level(level);
			var creature = AwaitCreature();
			Assert.Equal("NPC-" + kind, creature.name);
			Assert.Equal(kind, creature.GetComponent<Renderer>().material.mainTexture.name);
			Play.Tap(creature.transform.position.x, creature.transform.position.z);
			Assert.NotNull(Play.Find(kind + "Explosion(Clone)"));
		}
	}

	[Fact]
	public void TutorialPointsAtTheBombButtonUntilABombIsPlaced()
	{
		Play.Level(1);
		var finger = Play.Find("finger").transform;
		float start = finger.position.x;
		Play.Wait(1f);
		// Before any bomb exists the finger slides left toward the bomb button.
		Assert.True(finger.position.x < start);
		Assert.True(Play.Find("bombIcon").GetComponent<Renderer>().enabled);
		Play.PlaceBomb(-1.8f, 0f);
		Play.Wait(0.1f);
		// Placing a bomb hides the first hint and shows finger2, which keeps moving.
		Assert.False(Play.Find("finger").GetComponent<Renderer>().enabled);
		Assert.False(Play.Find("arrow").GetComponent<Renderer>().enabled);
		Assert.False(Play.Find("bombIcon").activeSelf);
		var finger2 = Play.Find("finger2");
		Assert.True(finger2.GetComponent<Renderer>().enabled);
		float x = finger2.transform.position.x;
		Play.Wait(0.2f);
		Assert.NotEqual(x, finger2.transform.position.x);
	}
}
