// Stand-in for the Unity engine (not the engine): box colliders as unrotated boxes, contacts and
// raycasts between them, and an orthographic camera. No forces, no physics engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.position + Vector3.Scale(center, transform.localScale) - Half; } }
		internal Vector3 Max { get { return transform.position + Vector3.Scale(center, transform.localScale) + Half; } }
		/// <summary>
		/// Scales only by this object's own localScale, where Unity uses the scale accumulated from
		/// all parents.
		/// </summary>
		Vector3 Half { get { Vector3 s = Vector3.Scale(size, transform.localScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class CharacterController : Component
	{
		public Vector3 center;
	}

	public class Collision
	{
		public readonly Collider collider;

		internal Collision(Collider other) { collider = other; }

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Physics
	{
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Colliders()
		{
			List<BoxCollider> list = new List<BoxCollider>();
			foreach (GameObject go in Host.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is BoxCollider)
							list.Add((BoxCollider)c);
			return list;
		}

		/// <summary>
		/// Passes a mask of -1, so objects on every layer, Ignore Raycast included, can be hit;
		/// Unity's default mask leaves that layer out.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, -1); }

		/// <summary>Nearest box that the ray enters within distance, on a layer in layerMask.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
			foreach (BoxCollider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				Vector3 min = c.Min, max = c.Max;
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				float enter = float.MinValue, exit = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(dir[i]) < 1e-6f)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
							exit = -1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= distance && (hitInfo.collider == null || enter < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = enter };
			}
			return hitInfo.collider != null;
		}

		/// <summary>The object whose Rigidbody or CharacterController moves this collider, if any.</summary>
		static GameObject Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() != null || t.GetComponent<CharacterController>() != null)
					return t.gameObject;
			return null;
		}

		static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		internal static void Reset() { touching.Clear(); }

		/// <summary>Sends Enter for pairs that began to overlap this step and Exit for those that ended.</summary>
		internal static void Simulate()
		{
			List<BoxCollider> all = Colliders();
			List<GameObject> bodies = all.ConvertAll(Body);
			List<Vector3> mins = all.ConvertAll(c => c.Min), maxs = all.ConvertAll(c => c.Max);
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					BoxCollider a = all[i], b = all[j];
					if ((bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j] || !Overlap(mins[i], maxs[i], mins[j], maxs[j]))
						continue;
					if (!touching.Contains((b, a)))
						now.Add((a, b));
					else
						now.Add((b, a));
				}
			HashSet<(BoxCollider, BoxCollider)> before = touching;
			touching = now;
			foreach ((BoxCollider, BoxCollider) pair in now)
				if (!before.Contains(pair))
					Contact(pair.Item1, pair.Item2, "Enter");
			foreach ((BoxCollider, BoxCollider) pair in before)
				if (!now.Contains(pair))
					Contact(pair.Item1, pair.Item2, "Exit");
		}

		static void Contact(Collider a, Collider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			Deliver(a, b, trigger, phase);
			Deliver(b, a, trigger, phase);
		}

		static void Deliver(Collider self, Collider other, bool trigger, string phase)
		{
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			object arg = trigger ? (object)other : new Collision(other);
			Host.SendMessage(self.gameObject, message, arg);
			GameObject body = Body(self);
			if (body != null && body != self.gameObject)
				Host.SendMessage(body, message, arg);
		}
	}

	/// <summary>Orthographic, looking along +z: a pixel maps to a ray from the camera's plane.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		float PixelsPerUnit { get { return Screen.height / 2f / orthographicSize; } }

		/// <summary>
		/// Uses only the camera's position: its rotation is ignored and the ray always points along
		/// +z, where Unity follows the camera's orientation and projection settings.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (w.x - c.x) * PixelsPerUnit, Screen.height / 2f + (w.y - c.y) * PixelsPerUnit, w.z - c.z);
		}
	}
}
