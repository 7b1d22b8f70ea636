// Stand-in for the engine's services: time, input (a mouse only), screen, camera, application, saved prefs, and rendering and sound kept as data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad => time - levelLoadTime;
	}

	public enum KeyCode
	{
		None,
		A,
		B,
		P,
		T
	}

	public enum TouchPhase
	{
		Began,
		Moved
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		static bool mouseWas, mouseNow;
		static KeyCode[] keysWas = new KeyCode[0], keysNow = new KeyCode[0];

		internal static void BeginFrame()
		{
			mouseWas = mouseNow;
			mouseNow = mouseHeld;
			keysWas = keysNow;
			keysNow = keysHeld.ToArray();
		}

		/// <summary>
		/// There are never any touches, unlike Unity, which reports the device's current touches.
		/// </summary>
		public static Touch[] touches => new Touch[0];
		public static int touchCount => 0;
		/// <summary>
		/// Only button 0 is tracked; other buttons never read as pressed, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && mouseNow;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseNow && !mouseWas;
		public static bool GetMouseButtonUp(int button) => button == 0 && !mouseNow && mouseWas;
		public static bool GetKeyDown(KeyCode key) => keysNow.Contains(key) && !keysWas.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !keysNow.Contains(key) && keysWas.Contains(key);
		public static bool GetKeyUp(string name) => GetKeyUp(Enum.Parse<KeyCode>(name, true));
	}

	public static class Screen
	{
		public static int width = 1280, height = 768;
		public static int sleepTimeout;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		float UnitsPerPixel => 2f * orthographicSize / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var eye = transform.position;
			// The camera's rotation is ignored and it is treated as looking straight down y,
			// unlike Unity. Screen x maps to world x, screen y to world z, and p.z counts downward
			// from the eye.
			return new Vector3(eye.x + (p.x - Screen.width / 2f) * UnitsPerPixel, eye.y - p.z, eye.z + (p.y - Screen.height / 2f) * UnitsPerPixel);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), new Vector3(0f, -1f, 0f));

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var eye = transform.position;
			return new Vector3((p.x - eye.x) / UnitsPerPixel + Screen.width / 2f, (p.z - eye.z) / UnitsPerPixel + Screen.height / 2f, eye.y - p.y);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) => Engine.RequestLoad(name);
		public static void Quit() => Engine.quit = true;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=')))
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}

		public static void DeleteAll() => values.Clear();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
		/// <summary>
		/// A stored value that does not parse throws here, where Unity returns the default.
		/// </summary>
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0f;
		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

		static void Set(string key, string value)
		{
			values[key] = value;
			// The whole file is rewritten on every set, where Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			if (file != null)
				File.WriteAllLines(file, values.Select(e => e.Key + "=" + e.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString());
		/// <summary>
		/// Draws nothing here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		public Material material
		{
			get => own ??= new Material();
			set => own = value;
		}

		internal override Component Clone()
		{
			var copy = (Renderer)base.Clone();
			copy.own = own == null ? null : new Material(own);
			return copy;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture2D mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}

		/// <summary>
		/// The property name is ignored and the main texture offset is always set, unlike Unity,
		/// which sets the named property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 value) => mainTextureOffset = value;
		public void SetTextureScale(string propertyName, Vector2 value) => mainTextureScale = value;
	}

	public class Texture2D : Object { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		float playingUntil = -1f;

		public bool isPlaying => Time.time < playingUntil;

		public void Play()
		{
			if (!clip)
				return;
			playingUntil = Time.time + clip.length;
			if (AudioListener.volume > 0f)
				Engine.Log("sound " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}
