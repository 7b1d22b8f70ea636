/*
 * Bundles the test side of the game loop. Load resets the log, the scene builder, the quit flag,
 * the mouse and the random seed before loading a scene, and Level also resets prefs. The input
 * helpers turn ground-plane world points into screen commands for Program, and Find and Text read
 * objects by name. Tests run one at a time because all of this is static.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>
	/// Shared by all tests; only Load clears it.
	/// </summary>
	public static readonly List<string> Log = new List<string>();

	public static void Load(string scene)
	{
		Log.Clear();
		// Routes every engine log line into Log so tests can search it.
		Engine.Log = Log.Add;
		Engine.BuildScene = Scenes.Build;
		Engine.quit = false;
		Input.mouseHeld = false;
		// A fixed seed makes random choices repeat across runs.
		UnityEngine.Random.InitState(1);
		Engine.LoadScene(scene);
	}

	/// <summary>
	/// Gives each level a known start: prefs cleared, sound on, zero play time, and 0.1 s already
	/// run.
	/// </summary>
	public static void Level(int number)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("soundEnabled", 1);
		PlayerPrefs.SetFloat("totalGameTimePassed", 0f);
		Load("level_" + number);
		Wait(0.1f);
	}

	public static void Wait(float seconds) => Program.Command("wait " + seconds);

	public static void Press(float x, float z)
	{
		// Projects the point (x, 0, z) on the ground plane through the main camera into screen
		// coordinates.
		var p = Camera.main.WorldToScreenPoint(new Vector3(x, 0f, z));
		Program.Command($"press {p.x} {p.y}");
	}

	public static void Move(float x, float z)
	{
		var p = Camera.main.WorldToScreenPoint(new Vector3(x, 0f, z));
		Program.Command($"move {p.x} {p.y}");
	}

	public static void Release() => Program.Command("release");

	public static void Tap(float x, float z)
	{
		Press(x, z);
		Release();
	}

	/// <summary>
	/// Drags from the bomb button at (5.75, -3.8); the tests expect the bomb 1.3 further along z
	/// than the finger.
	/// </summary>
	public static void PlaceBomb(float x, float z)
	{
		Press(5.75f, -3.8f);
		Move(x, z - 1.3f);
		Release();
	}

	/// <summary>
	/// The detonate button is at (8, -3.8).
	/// </summary>
	public static void Detonate() => Tap(8f, -3.8f);

	/// <summary>
	/// Returns the first object with that name, or null; Text then throws if there is none.
	/// </summary>
	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);
	public static string Text(string name) => Find(name).GetComponent<TextMesh>().text;
}
