// Stand-in for the engine's physics types: raycasts against the colliders' boxes, trigger and collision messages where they overlap; nothing moves by itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// The collider's box in its transform's space: a unit box unless the collider has a size.
		internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }

		public Bounds bounds
		{
			get
			{
				Bounds box = LocalBox;
				var world = new Bounds(transform.TransformPoint(box.max), Vector3.zero);
				for (int i = 1; i < 8; i++)
				{
					Vector3 e = box.extents;
					world.Encapsulate(transform.TransformPoint(box.center + new Vector3((i & 1) != 0 ? -e.x : e.x, (i & 2) != 0 ? -e.y : e.y, (i & 4) != 0 ? -e.z : e.z)));
				}
				return world;
			}
		}

		// The ray against the box in local space; the hit's distance and point are in world space.
		internal bool Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			Bounds box = LocalBox;
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			int axis = -1;
			for (int a = 0; a < 3; a++)
			{
				float lo = box.min[a], hi = box.max[a];
				if (Mathf.Approximately(d[a], 0f))
				{
					if (o[a] < lo || o[a] > hi) return false;
					continue;
				}
				float t1 = (lo - o[a]) / d[a], t2 = (hi - o[a]) / d[a];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > enter) { enter = t1; axis = a; }
				if (t2 < exit) exit = t2;
			}
			// A ray that starts inside the box does not hit it.
			if (enter > exit || enter < 0f || enter > maxDistance) return false;

			Vector3 p = o + d * enter;
			Vector3 n = Vector3.zero;
			n[axis] = d[axis] > 0f ? -1f : 1f;
			int u = axis == 0 ? 2 : 0, v = axis == 1 ? 2 : 1;
			var uv = new Vector2((p[u] - box.min[u]) / box.size[u], (p[v] - box.min[v]) / box.size[v]);
			Vector3 s = transform.lossyScale;
			hit.collider = this;
			hit.distance = enter;
			hit.point = ray.GetPoint(enter);
			hit.normal = (transform.rotation * new Vector3(n.x / s.x, n.y / s.y, n.z / s.z)).normalized;
			hit.textureCoord = uv;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Bounds LocalBox { get { return new Bounds(center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Bounds LocalBox { get { return new Bounds(center, Vector3.one * (radius * 2f)); } }
	}

	public class MeshCollider : Collider { }

	public class CharacterController : Collider
	{
		public CollisionFlags collisionFlags { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }
		public Vector3 angularVelocity { get; set; }

		// Rigidbodies are not simulated: a force moves nothing.
		public void AddForce(Vector3 force) { }
		public void AddForce(float x, float y, float z) { }
		public void AddTorque(Vector3 torque) { }
		public void AddRelativeForce(Vector3 force) { }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
		public Vector3 moveDirection { get; internal set; }
	}

	public enum CollisionFlags { None = 0, CollidedBelow = 4 }
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public struct Ray
	{
		Vector3 m_Origin, m_Direction;
		public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }
		public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.GetComponent<Rigidbody>() : null; } }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Vector2 textureCoord { get; set; }
	}

	public struct Plane
	{
		Vector3 m_Normal;
		float m_Distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { m_Normal = inNormal.normalized; m_Distance = -Vector3.Dot(m_Normal, inPoint); }
		public Plane(Vector3 inNormal, float d) { m_Normal = inNormal.normalized; m_Distance = d; }
		public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
		public float distance { get { return m_Distance; } set { m_Distance = value; } }
		public bool Raycast(Ray ray, out float enter)
		{
			float a = Vector3.Dot(ray.direction, m_Normal);
			float num = -Vector3.Dot(ray.origin, m_Normal) - m_Distance;
			if (Mathf.Approximately(a, 0f)) { enter = 0f; return false; }
			enter = num / a;
			return enter > 0f;
		}
		public float GetDistanceToPoint(Vector3 point) { return Vector3.Dot(m_Normal, point) + m_Distance; }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		internal class Contact { public Collider a, b; public bool trigger; }

		// The pairs of colliders that touched in the last fixed step, by their instance ids.
		internal static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

		// After each fixed step, as the engine sends them: for each pair of enabled colliders on active objects
		// whose world boxes overlap, one of the two objects with a Rigidbody, Enter on the first step of the
		// overlap, Stay while it lasts, Exit when it ends or a collider is disabled or gone; trigger messages when
		// either is a trigger, collision messages otherwise; to both objects, each with the other's collider.
		internal static void SendContacts()
		{
			var colliders = new List<Collider>();
			var bodies = new List<bool>();
			foreach (Collider c in EngineLoop.FindAll(typeof(Collider), false))
				if (c.enabled) { colliders.Add(c); bodies.Add(c.GetComponent<Rigidbody>() != null); }
			var boxes = new Bounds?[colliders.Count];
			Bounds Box(int k) { return (boxes[k] ?? (boxes[k] = colliders[k].bounds)).Value; }
			var now = new Dictionary<long, Contact>();
			for (int i = 0; i < colliders.Count; i++)
			{
				if (!bodies[i]) continue;
				for (int j = 0; j < colliders.Count; j++)
				{
					if (j == i || (bodies[j] && j < i) || colliders[j].gameObject == colliders[i].gameObject || !Box(i).Intersects(Box(j))) continue;
					Collider a = colliders[i], b = colliders[j];
					if (a.GetInstanceID() > b.GetInstanceID()) { a = colliders[j]; b = colliders[i]; }
					now[((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID()] = new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
				}
			}
			Dictionary<long, Contact> last = contacts;
			contacts = now;
			// A pair whose kind changed (a trigger turned solid) ends as the one and begins as the other.
			foreach (var pair in now) Send(pair.Value, last.TryGetValue(pair.Key, out Contact was) && was.trigger == pair.Value.trigger ? "Stay" : "Enter");
			foreach (var pair in last) if (!now.TryGetValue(pair.Key, out Contact still) || still.trigger != pair.Value.trigger) Send(pair.Value, "Exit");
		}

		static void Send(Contact contact, string phase)
		{
			string message = (contact.trigger ? "OnTrigger" : "OnCollision") + phase;
			EngineLoop.Send(contact.a.gameObject, message, contact.trigger ? (object)contact.b : new Collision { collider = contact.b });
			EngineLoop.Send(contact.b.gameObject, message, contact.trigger ? (object)contact.a : new Collision { collider = contact.a });
		}

		// Every enabled collider on an active object whose layer is in the mask, nearest first.
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray, maxDistance, DefaultRaycastLayers); }
		static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in EngineLoop.FindAll(typeof(Collider), false))
				if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, maxDistance, out RaycastHit hit)) hits.Add(hit);
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
			return hits.Length > 0;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask); }
	}
}
