// Stand-in for the Unity engine's physics, camera and navigation: colliders are axis-aligned
// boxes (rotation and scale ignored), bodies move by their velocity each fixed step, and a
// NavMeshAgent walks straight to its destination.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		internal virtual Vector3 HalfSize { get { return Vector3.one * 0.5f; } }
		internal Vector3 WorldCenter { get { return transform.position + center; } }
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 HalfSize { get { return size / 2; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(height / 2, radius), radius); } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(height / 2, radius), radius); } }

		/// <summary>Moves by motion; landing on the top of a solid collider stops the fall there.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 end = transform.position + motion;
			CollisionFlags flags = CollisionFlags.None;
			// Only downward motion is blocked, and only by landing on a top face. Motion sideways
			// or up passes through solids, the Sides and Above flags are never set, and pairs from
			// Physics.IgnoreCollision are not consulted. Unity's controller collides in every
			// direction.
			if (motion.y < 0)
				foreach (Collider other in Physics.Solids().Where(c => c.gameObject != gameObject))
				{
					Vector3 half = HalfSize, otherHalf = other.HalfSize;
					float top = other.WorldCenter.y + otherHalf.y;
					if (Physics.Overlap(end + center, half, other.WorldCenter, otherHalf) && WorldCenter.y - half.y >= top - 0.01f)
					{
						end.y = top - center.y + half.y;
						flags |= CollisionFlags.CollidedBelow;
					}
				}
			transform.position = end;
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// The body moves at once here, where Unity moves it during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 target) { transform.position = target; }
		public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static HashSet<(Collider, Collider)> triggerPairs = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
		{
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
			else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders().Where(c => c.gameObject.layer != 2))
			{
				float t = Entry(ray.origin, ray.direction, c.WorldCenter, c.HalfSize, float.MaxValue);
				if (t > 0 && t < hitInfo.distance)
					hitInfo = new RaycastHit { distance = t, point = ray.origin + ray.direction * t, collider = c };
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(origin, direction), out hitInfo);
		}

		internal static IEnumerable<Collider> Colliders()
		{
			return Host.objects.ToList().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live);
		}

		internal static IEnumerable<Collider> Solids() { return Colliders().Where(c => !c.isTrigger); }

		internal static bool Overlap(Vector3 a, Vector3 ha, Vector3 b, Vector3 hb)
		{
			return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y && Math.Abs(a.z - b.z) < ha.z + hb.z;
		}

		/// <summary>Where along origin + dir * t (0 &lt; t &lt;= maxT) the point enters the box; -1 when it misses or starts inside.</summary>
		static float Entry(Vector3 origin, Vector3 dir, Vector3 center, Vector3 half, float maxT)
		{
			float tmin = float.MinValue, tmax = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			float[] lo = { center.x - half.x, center.y - half.y, center.z - half.z }, hi = { center.x + half.x, center.y + half.y, center.z + half.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			return tmin >= 0 && tmin <= tmax && tmin <= maxT ? tmin : -1;
		}

		/// <summary>One fixed step: moves the bodies, reports first contacts and trigger overlaps.</summary>
		internal static void Step(float dt)
		{
			var touching = new HashSet<(Collider, Collider)>();
			foreach (Rigidbody body in Host.objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
			{
				if (body.isKinematic || body.destroyed) continue;
				if (body.useGravity) body.velocity += gravity * dt;
				if ((body.constraints & RigidbodyConstraints.FreezePositionX) != 0) body.velocity.x = 0;
				if ((body.constraints & RigidbodyConstraints.FreezePositionY) != 0) body.velocity.y = 0;
				if ((body.constraints & RigidbodyConstraints.FreezePositionZ) != 0) body.velocity.z = 0;
				Vector3 move = body.velocity * dt;
				Collider own = body.collider;
				Collider first = null;
				float firstT = 2;
				if (own != null && own.Live && !own.isTrigger && move != Vector3.zero)
					foreach (Collider other in Solids().Where(c => c.gameObject != body.gameObject && !ignored.Contains((own, c))))
					{
						Vector3 half = own.HalfSize + other.HalfSize;
						if (Overlap(own.WorldCenter, own.HalfSize, other.WorldCenter, other.HalfSize)) continue;
						float t = Entry(own.WorldCenter, move, other.WorldCenter, half, 1);
						if (t >= 0 && t < firstT) { firstT = t; first = other; }
					}
				if (first == null) { body.position += move; continue; }
				body.position += move * firstT;
				body.velocity = Vector3.zero;
				touching.Add((own, first));
				if (contacts.Contains((own, first))) continue;
				// Only OnCollisionEnter is sent, once for each new pair, and a hit stops the body
				// dead. Unity also sends OnCollisionStay and OnCollisionExit.
				Host.Message(body.gameObject, "OnCollisionEnter", new Collision { collider = first });
				Host.Message(first.gameObject, "OnCollisionEnter", new Collision { collider = own });
			}
			contacts = touching;

			// Trigger messages fire here only when the other collider is a non-trigger with a
			// Rigidbody or a CharacterController, and no OnTriggerStay is sent. Unity also fires
			// when the rigidbody is on the trigger's side.
			var movers = Colliders().Where(c => !c.isTrigger && (c is CharacterController || c.GetComponent<Rigidbody>() != null)).ToList();
			var overlapping = new HashSet<(Collider, Collider)>();
			foreach (Collider trigger in Colliders().Where(c => c.isTrigger).ToList())
				foreach (Collider mover in movers.Where(m => m.gameObject != trigger.gameObject))
					if (Overlap(trigger.WorldCenter, trigger.HalfSize, mover.WorldCenter, mover.HalfSize))
						overlapping.Add((trigger, mover));
			foreach (var pair in overlapping.Where(p => !triggerPairs.Contains(p)).ToList())
			{
				Host.Message(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
				Host.Message(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
			}
			foreach (var pair in triggerPairs.Where(p => !overlapping.Contains(p)).ToList())
			{
				if (pair.Item1.destroyed || pair.Item2.destroyed) continue;
				Host.Message(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
				Host.Message(pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
			}
			triggerPairs = overlapping;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				return Host.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		/// <summary>A ray from the camera through the viewport point (0..1 on both axes, origin bottom-left).</summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x - 0.5f) * 2 * tan * aspect, (position.y - 0.5f) * 2 * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		bool hasPath, stopped;

		public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
		public void Stop(bool stopUpdates) { stopped = true; }

		internal void Walk(float dt)
		{
			if (hasPath && !stopped) transform.position = Vector3.MoveTowards(transform.position, destination, speed * dt);
		}
	}
}
