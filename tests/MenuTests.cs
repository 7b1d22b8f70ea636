/*
 * Drives the main menu and WorldSelection scenes. The tests check that Play waits for its tap
 * sound before loading, that Quit sets Engine.quit, that crows spawn, animate, leave and explode
 * when tapped, and that the first run writes defaults while play time builds up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayLoadsWorldSelectionAfterTheTapSoundAndQuitQuits()
	{
		Play.Load("MainMenu");
		// The tap at (0, 0) plays the "tap" clip; the load comes between 0.3 and 0.5 s later.
		Play.Tap(0f, 0f);
		var sound = Play.Find("Menu").GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		Assert.Equal("tap", sound.clip.name);
		Play.Wait(0.3f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Play.Wait(0.2f);
		Assert.Equal("WorldSelection", Application.loadedLevelName);

		Play.Load("MainMenu");
		Play.Tap(0f, -2.5f);
		// Quit sits at (0, -2.5) and raises the flag with no wait.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CrowsSpawnFlyAcrossAndExplodeWhenTapped()
	{
		Play.Load("MainMenu");
		// A crow exists by 2.1 s; over 0.2 s it moves and its texture offset changes.
		Play.Wait(2.1f);
		var crow = Play.Find("NPC-Crow");
		Assert.NotNull(crow);
		float x = crow.transform.position.x;
		var offset = crow.GetComponent<Renderer>().material.mainTextureOffset;
		Play.Wait(0.2f);
		Assert.NotEqual(x, crow.transform.position.x);
		Assert.NotEqual(offset, crow.GetComponent<Renderer>().material.mainTextureOffset);
		Play.Wait(1.8f);
		// A second crow has spawned by 4.1 s, and the first is gone 45 s later.
		Assert.Equal(2, Engine.Objects.Count(g => g.name == "NPC-Crow"));
		Play.Wait(45f);
		Assert.False(crow);

		crow = Play.Find("NPC-Crow");
		// Tapping a crow logs the touch, destroys it and leaves an explosion that is gone within
		// 1.2 s.
		Play.Tap(crow.transform.position.x, crow.transform.position.z);
		Assert.Contains("Touch On CROW", Play.Log);
		Assert.False(crow);
		var explosion = Play.Find("CrowExplosion(Clone)");
		Assert.NotNull(explosion);
		Play.Wait(1.2f);
		Assert.False(explosion);
	}

	[Fact]
	public void FirstRunWritesDefaultsAndPlayTimeAccumulates()
	{
		// Clearing prefs makes the menu take its first-run path.
		PlayerPrefs.DeleteAll();
		// Time counting starts from this moment, so only the 3.5 s of waiting adds to play time.
		GlobalGameStateManager.lastSaveTime = Time.time;
		Play.Load("MainMenu");
		Assert.Contains("First run initiated successfully", Play.Log);
		Assert.Equal(1, PlayerPrefs.GetInt("soundEnabled"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerMedal"));
		Play.Wait(3.5f);
		Play.Load("WorldSelection");
		Assert.Contains("Continue old game...", Play.Log);
		Play.Wait(0.1f);
		// 3.5 s is shown as whole seconds, "00 : 00 : 03".
		Assert.Equal("00 : 00 : 03", Play.Text("PlayTime"));
		Assert.InRange(PlayerPrefs.GetFloat("totalGameTimePassed"), 3f, 4f);
	}
}
