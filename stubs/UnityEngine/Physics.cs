// Stand-in for the game engine's (Unity's) physics: axis-aligned box colliders for raycasts and
// contact messages. Nothing moves by itself: the host moves the objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		internal virtual Vector3 Offset { get { return Vector3.zero; } }
		internal virtual Vector3 Extent { get { return Vector3.one; } }

		internal bool Live {
			get { return this && enabled && gameObject.activeInHierarchy && !(this is WheelCollider); }
		}

		internal Vector3 Min { get { return transform.position + Offset - Size / 2f; } }
		internal Vector3 Max { get { return transform.position + Offset + Size / 2f; } }

		Vector3 Size {
			get {
				Vector3 s = Vector3.Scale (Extent, transform.lossyScale);
				return new Vector3 (Math.Abs (s.x), Math.Abs (s.y), Math.Abs (s.z));
			}
		}

		// The object whose Rigidbody or CharacterController moves this collider, if any.
		internal GameObject Body {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody> () != null || t.GetComponent<CharacterController> () != null)
						return t.gameObject;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal override Vector3 Offset { get { return center; } }
		internal override Vector3 Extent { get { return size; } }
	}

	/// <summary>
	/// Here a CharacterController is just a unit box at its transform, scaled by the transform. In
	/// Unity it is a capsule sized by its height, radius and center.
	/// </summary>
	public class CharacterController : Collider
	{
	}

	public class WheelCollider : Collider
	{
		public float steerAngle { get; set; }
		public float brakeTorque { get; set; }
		public float motorTorque { get; set; }
		/// <summary>
		/// Unity computes rpm and gives it no setter. Here it is a plain value, and the torques and
		/// steer angle move nothing.
		/// </summary>
		public float rpm { get; set; }
	}

	public struct WheelHit
	{
	}

	/// <summary>
	/// This Rigidbody only holds settings: no gravity, velocity or forces act on it, unlike Unity,
	/// which simulates it.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public float mass { get; set; } = 1f;
		public Vector3 centerOfMass { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (Collider c in Colliders ()) {
				float t = Enter (ray, c);
				if (t >= 0f && t <= nearest) {
					nearest = t;
					// Only the collider is filled in. Unity also gives the point, normal and
					// distance of the hit.
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast (new Ray (origin, direction), out hitInfo, maxDistance);
		}

		// Where the ray enters the box, or -1 when it misses it or starts inside it.
		static float Enter (Ray ray, Collider c)
		{
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			Vector3 min = c.Min, max = c.Max;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (d [i] == 0f) {
					if (o [i] < lo [i] || o [i] > hi [i])
						return -1f;
					continue;
				}
				float a = (lo [i] - o [i]) / d [i], b = (hi [i] - o [i]) / d [i];
				enter = Math.Max (enter, Math.Min (a, b));
				exit = Math.Min (exit, Math.Max (a, b));
			}
			return enter <= exit && enter >= 0f ? enter : -1f;
		}

		static List<Collider> Colliders ()
		{
			return Engine.Active ().SelectMany (go => go.components.OfType<Collider> ()).Where (c => c.Live).ToList ();
		}

		// Sends the Enter messages for pairs that began to overlap and the Exit ones for pairs that stopped.
		internal static void Contacts ()
		{
			List<Collider> all = Colliders ();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					GameObject bodyA = a.Body, bodyB = b.Body;
					if ((bodyA != null || bodyB != null) && bodyA != bodyB && Overlap (a, b))
						now.Add (Tuple.Create (a, b));
				}
			foreach (Tuple<Collider, Collider> pair in now.Where (p => !touching.Contains (p)).ToList ())
				Contact (pair.Item1, pair.Item2, "Enter");
			foreach (Tuple<Collider, Collider> pair in touching.Where (p => !now.Contains (p) && p.Item1.Live && p.Item2.Live).ToList ())
				Contact (pair.Item1, pair.Item2, "Exit");
			touching = now;
		}

		internal static void Clear ()
		{
			touching.Clear ();
		}

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		static void Contact (Collider a, Collider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			Notify (a, b, phase, trigger);
			Notify (b, a, phase, trigger);
		}

		static void Notify (Collider self, Collider other, string phase, bool trigger)
		{
			object arg = trigger ? (object)other : new Collision { collider = other };
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			self.gameObject.Receive (message, arg);
			Rigidbody body = self.GetComponentInParent<Rigidbody> ();
			if (body != null && body.gameObject != self.gameObject)
				body.gameObject.Receive (message, arg);
			if (!trigger && phase == "Enter" && self is CharacterController)
				self.gameObject.Receive ("OnControllerColliderHit", new ControllerColliderHit { collider = other });
		}
	}
}
