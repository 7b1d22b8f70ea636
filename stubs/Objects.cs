// Stand-in for the engine's object model: objects, GameObjects with components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned here; passing a component throws
			// InvalidCastException, where Unity clones its object and returns the copied
			// component.
			var clone = CloneTree((GameObject)original, null, map);
			foreach (var component in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				PointAtClone(component, map);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Awaken(clone);
			return clone;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (var component in source.components.Where(c => !(c is Transform)))
			{
				var copy = component.Clone();
				copy.gameObject = go;
				go.components.Add(copy);
				map[component] = copy;
			}
			foreach (var child in source.transform.children.ToArray())
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void PointAtClone(Component component, Dictionary<Object, Object> map)
		{
			for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = field.GetValue(component);
					if (value is Object o && map.TryGetValue(o, out var mapped))
						field.SetValue(component, mapped);
					else if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
					{
						var copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy[i] != null && map.TryGetValue(copy[i], out var element))
								copy[i] = element;
						field.SetValue(component, copy);
					}
				}
		}
	}

	public class GameObject : Object
	{
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			inScene = true;
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				Engine.Awaken(this);
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		/// <summary>
		/// Awake is not called here. Unity calls it at once on an active object, but here it waits
		/// for LoadScene, Instantiate or SetActive(true).
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// Every tag counts as defined, so an unknown tag gives null or an empty array, unlike
		/// Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			// Only the parent's position and scale are applied and its rotation is ignored, unlike
			// Unity.
			get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
			set
			{
				if (parent == null)
					localPosition = value;
				else
				{
					var offset = value - parent.position;
					var scale = parent.lossyScale;
					localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
				}
			}
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			// The parent's Euler angles are subtracted per axis, which matches Unity only for
			// turns about one shared axis.
			set => localRotation = parent == null ? value : Quaternion.Euler(value.eulerAngles.x - parent.rotation.eulerAngles.x, value.eulerAngles.y - parent.rotation.eulerAngles.y, value.eulerAngles.z - parent.rotation.eulerAngles.z);
		}

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		/// <summary>
		/// relativeTo is ignored, so Space.World rotates exactly like Space.Self, unlike Unity.
		/// </summary>
		public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(x, y, z);
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Send(this, methodName));
		public static void print(object message) => Debug.Log(message);

		internal override Component Clone()
		{
			var copy = (MonoBehaviour)base.Clone();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float resumeAt;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
