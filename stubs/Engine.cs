// Stand-in for the engine's player loop: scene loading through the host, messages, coroutines and destroys in simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> BuildScene;
		public static Action<string> Log = Console.WriteLine;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingLevel;
		static bool building;
		static int frameCount;
		static float fixedTime;

		public static IReadOnlyList<GameObject> Objects => objects;

		public static GameObject Prefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (var child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		internal static void RequestLoad(string name) => pendingLevel = name;

		public static void LoadScene(string name)
		{
			foreach (var go in objects.ToArray())
				DestroyNow(go);
			coroutines.Clear();
			destroys.Clear();
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			building = true;
			BuildScene(name);
			building = false;
			foreach (var go in objects.ToArray())
				Awaken(go);
		}

		public static void Frame(float seconds)
		{
			frameCount++;
			Input.BeginFrame();
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				if (Send(behaviour, "Start") is IEnumerator routine)
					StartCoroutine(behaviour, routine);
			}
			fixedTime += Time.deltaTime;
			while (Time.fixedDeltaTime > 0f && fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				SendToAll("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			SendToAll("Update");
			foreach (var coroutine in coroutines.ToArray())
				if (coroutine.frame < frameCount && Time.time >= coroutine.resumeAt)
					Step(coroutine);
			SendToAll("LateUpdate");
			foreach (var entry in destroys.ToArray())
				if (entry.at <= Time.time)
				{
					destroys.Remove(entry);
					DestroyNow(entry.obj);
				}
			if (pendingLevel != null)
			{
				var name = pendingLevel;
				pendingLevel = null;
				LoadScene(name);
			}
		}

		public static void SendToAll(string message, params object[] args)
		{
			foreach (var behaviour in Behaviours().Where(b => b.started))
				if (behaviour.gameObject.activeInHierarchy)
					Send(behaviour, message, args);
		}

		/// <summary>
		/// Behaviours are filtered by object activity alone. MonoBehaviour here has no enabled
		/// flag, while Unity also withholds Start and Update from disabled behaviours.
		/// </summary>
		static IEnumerable<MonoBehaviour> Behaviours() =>
			objects.ToArray().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.awoken && !b.destroyed);

		internal static object Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			var key = (behaviour.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || behaviour.destroyed)
				return null;
			try
			{
				return method.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				Log($"{e.InnerException.GetType().Name} in {key.Item1.Name}.{message}: {e.InnerException.Message}");
				return null;
			}
		}

		/// <summary>
		/// Awake is held back while a scene is being built, then given to the whole scene at once;
		/// objects made later are woken only through Instantiate or SetActive(true).
		/// </summary>
		internal static void Awaken(GameObject go)
		{
			if (building || !go.inScene || !go.activeInHierarchy)
				return;
			foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToArray())
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
			foreach (var child in go.transform.children.ToArray())
				Awaken(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			bool running = false;
			if (coroutine.owner && coroutine.owner.gameObject.activeInHierarchy)
				try
				{
					running = coroutine.routine.MoveNext();
				}
				catch (Exception e)
				{
					Log($"{e.GetType().Name} in {coroutine.owner.GetType().Name} coroutine: {e.Message}");
				}
			if (!running)
			{
				coroutines.Remove(coroutine);
				return;
			}
			coroutine.frame = frameCount;
			coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
		}

		static void DestroyNow(Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			var go = (GameObject)obj;
			foreach (var part in go.components)
				part.destroyed = true;
			foreach (var child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			go.transform.parent = null;
			objects.Remove(go);
		}
	}
}
