/*
 * Runs the game without a window, driven by text commands read one line at a time from standard
 * input. Main loads saved prefs from the first argument or game.prefs, seeds the random generator
 * with 1 so runs repeat, and hands scene building to Scenes.Build before loading MainMenu. Each
 * command sets mouse, key or screen state, then advances the engine by whole frames of 1/60 s.
 * Look prints what the main camera can see.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float FrameTime = 1f / 60f;

	public static void Main(string[] args)
	{
		PlayerPrefs.Load(args.Length > 0 ? args[0] : "game.prefs");
		UnityEngine.Random.InitState(1);
		Engine.BuildScene = Scenes.Build;
		Engine.LoadScene("MainMenu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// An argument that does not parse becomes 0, so "press a 5" presses at (0, 5) instead of
		// being rejected.
		var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f).ToArray();
		// How many numeric arguments each command requires: two for press, move, tap and screen,
		// one for wait, none for the rest.
		int needed = words[0] == "wait" ? 1 : words[0] == "press" || words[0] == "move" || words[0] == "tap" || words[0] == "screen" ? 2 : 0;
		// A key name must match a KeyCode name, ignoring case, and Skip(1) leaves None out; a
		// missing name is null and fails the check.
		if (numbers.Length < needed || words[0] == "key" && !Enum.GetNames<KeyCode>().Skip(1).Contains(words.ElementAtOrDefault(1), StringComparer.OrdinalIgnoreCase))
		{
			Usage();
			return;
		}
		switch (words[0])
		{
		case "press":
			Input.mousePosition = new Vector3(numbers[0], numbers[1], 0f);
			Input.mouseHeld = true;
			Engine.Frame(FrameTime);
			break;
		case "move":
			var from = Input.mousePosition;
			// Ten frames of even steps in a straight line: from (0, 0) to (100, 50), the first
			// frame is at (10, 5) and the tenth at the target.
			for (int i = 1; i <= 10; i++)
			{
				Input.mousePosition = new Vector3(from.x + (numbers[0] - from.x) * i / 10f, from.y + (numbers[1] - from.y) * i / 10f, 0f);
				Engine.Frame(FrameTime);
			}
			break;
		case "release":
			Input.mouseHeld = false;
			Engine.Frame(FrameTime);
			break;
		case "tap":
			// Press and release take one frame each, so the button is down in the first frame and
			// up in the second.
			Command("press " + words[1] + " " + words[2]);
			Command("release");
			break;
		case "key":
			var key = Enum.Parse<KeyCode>(words[1], true);
			Input.keysHeld.Add(key);
			// The key is held for one frame and released in the next, so it shows as down and then
			// as up.
			Engine.Frame(FrameTime);
			Input.keysHeld.Remove(key);
			Engine.Frame(FrameTime);
			break;
		case "wait":
			// Runs whole frames until the time is covered: "wait 0.04" runs frames at t = 0, 1/60
			// and 2/60, which is three frames. It stops early if the game quits.
			for (float t = 0f; t < numbers[0] && !Engine.quit; t += FrameTime)
				Engine.Frame(FrameTime);
			break;
		case "background":
			Engine.SendToAll("OnApplicationPause", true);
			break;
		case "foreground":
			Engine.SendToAll("OnApplicationPause", false);
			break;
		case "screen":
			// This changes only the screen size and does not advance a frame.
			Screen.width = (int)numbers[0];
			Screen.height = (int)numbers[1];
			break;
		case "look":
			Look();
			break;
		default:
			Usage();
			break;
		}
	}

	static void Usage() => Console.WriteLine("commands: press X Y, move X Y, release, tap X Y, key K, wait S, background, foreground, screen W H, look");

	static void Look()
	{
		foreach (var go in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			var p = Camera.main.WorldToScreenPoint(go.transform.position);
			var renderer = go.GetComponent<Renderer>();
			// An object is skipped when its screen point falls outside the screen rectangle or it
			// has no enabled Renderer.
			if (p.x < 0f || p.x > Screen.width || p.y < 0f || p.y > Screen.height || renderer == null || !renderer.enabled)
				continue;
			var text = go.GetComponent<TextMesh>();
			var m = renderer.material;
			// Shows the texture name when a texture is set and the material name otherwise.
			var material = m.mainTexture != null ? m.mainTexture.name : m.name;
			var c = m.color;
			var turn = go.transform.rotation.eulerAngles.y;
			var scale = go.transform.lossyScale;
			// Extra fields appear only when they differ from the defaults: colour other than
			// white, a y turn other than 0, scale other than 1, and a texture scale other than 1,
			// which prints the texture offset.
			Console.WriteLine($"{go.name} at {p.x:0} {p.y:0}{(material != null ? " [" + material + "]" : "")}{(text != null ? " \"" + text.text + "\"" : "")}"
				+ (c.r != 1f || c.g != 1f || c.b != 1f || c.a != 1f ? " colour " + Numbers(c.r, c.g, c.b, c.a) : "")
				+ (turn != 0f ? " turned " + Numbers(turn) : "")
				+ (scale.x != 1f || scale.y != 1f || scale.z != 1f ? " scale " + Numbers(scale.x, scale.y, scale.z) : "")
				+ (m.mainTextureScale.x != 1f || m.mainTextureScale.y != 1f ? " tile " + Numbers(m.mainTextureOffset.x, m.mainTextureOffset.y) : ""));
		}
	}

	/// <summary>
	/// Up to two decimals in invariant culture: 0.5 prints as "0.5" and 1 as "1".
	/// </summary>
	static string Numbers(params float[] values) => string.Join(" ", values.Select(v => v.ToString("0.##", CultureInfo.InvariantCulture)));
}
