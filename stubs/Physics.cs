// Stand-in for the engine's physics: box colliders, rays, sphere queries, bodies under gravity and trigger enters; bodies do not collide.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Fits each enabled collider on an active object with an axis-aligned box and answers ray and
	/// sphere queries against those boxes; Step moves bodies that are awake, then sends
	/// OnTriggerEnter both ways for each pair that begins to overlap and includes a trigger.
	/// </summary>
	public enum ForceMode
	{
		Force,
		Impulse
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider.transform;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal Vector3 Min => Middle - Extents;
		internal Vector3 Max => Middle + Extents;
		/// <summary>
		/// Boxes ignore rotation in this stub, unlike Unity, where a box collider turns with its
		/// transform.
		/// </summary>
		Vector3 Middle => transform.position + Vector3.Scale(transform.lossyScale, center);

		Vector3 Extents
		{
			get
			{
				var s = Vector3.Scale(transform.lossyScale, size) / 2f;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}

		internal Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 min = Min, max = Max;
			return new Vector3(Math.Clamp(p.x, min.x, max.x), Math.Clamp(p.y, min.y, max.y), Math.Clamp(p.z, min.z, max.z));
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public float sleepThreshold = 0.005f;
		internal bool sleeping;

		public void Sleep()
		{
			sleeping = true;
			velocity = Vector3.zero;
		}

		public void AddForce(float x, float y, float z, ForceMode mode) => Push(new Vector3(x, y, z), mode);

		/// <summary>
		/// upwardsModifier is ignored in this stub, unlike Unity, which uses it to lift the pushed
		/// body.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			var away = transform.position - explosionPosition;
			if (away.magnitude < explosionRadius)
				Push(away.normalized * (explosionForce * (1f - away.magnitude / explosionRadius)), mode);
		}

		void Push(Vector3 force, ForceMode mode)
		{
			sleeping = false;
			velocity = velocity + (mode == ForceMode.Force ? force * Time.fixedDeltaTime : force) / mass;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<T> Active<T>() where T : Component =>
			Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>());

		static Collider[] Colliders() => Active<Collider>().Where(c => c.enabled).ToArray();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (var collider in Colliders())
				if (Distance(ray, collider.Min, collider.Max, out float distance) && distance < nearest)
				{
					nearest = distance;
					hitInfo = new RaycastHit { collider = collider, distance = distance };
				}
			return hitInfo.collider != null;
		}

		static bool Distance(Ray ray, Vector3 min, Vector3 max, out float distance)
		{
			float near = 0f, far = float.MaxValue;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = ray.origin[axis], d = ray.direction[axis];
				if (Math.Abs(d) < 1e-9f)
				{
					if (o < min[axis] || o > max[axis])
					{
						distance = 0f;
						return false;
					}
					continue;
				}
				float t1 = (min[axis] - o) / d, t2 = (max[axis] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Colliders().Where(c => (c.ClosestPoint(position) - position).magnitude <= radius).ToArray();

		public static bool CheckSphere(Vector3 position, float radius) => OverlapSphere(position, radius).Length > 0;

		internal static void Step(float dt)
		{
			foreach (var body in Active<Rigidbody>().Where(b => !b.sleeping).ToArray())
			{
				body.velocity = body.velocity + gravity * dt;
				body.transform.position = body.transform.position + body.velocity * dt;
			}
			var colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && a.Overlaps(b))
						now.Add((a, b));
				}
			foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToArray())
			{
				Enter(a, b);
				Enter(b, a);
			}
			touching = now;
		}

		static void Enter(Collider self, Collider other)
		{
			// Unlike Unity, neither side needs a Rigidbody for the message to be sent.
			if (self && other)
				foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
					Engine.Send(behaviour, "OnTriggerEnter", other);
		}
	}
}
