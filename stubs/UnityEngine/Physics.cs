// Stand-in for UnityEngine physics: Rigidbody integration, box colliders, trigger/collision messages, raycasts.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class PhysicMaterial : Object { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool isKinematic;
		public bool useGravity = true;
		Vector3 force;

		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force: force += f / mass; break;
				case ForceMode.Acceleration: force += f; break;
				case ForceMode.Impulse: velocity += f / mass; break;
				default: velocity += f; break;
			}
		}

		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }

		/// <summary>Velocity of the body at a world point: linear plus angular velocity around the body's position.</summary>
		public Vector3 GetPointVelocity(Vector3 worldPoint)
		{
			return velocity + Vector3.Cross(angularVelocity, worldPoint - transform.position);
		}

		// One step: accumulated accelerations and gravity, drag, then position and rotation.
		internal void Integrate(float dt)
		{
			Vector3 a = force;
			force = Vector3.zero;
			if (isKinematic) return;
			if (useGravity) a += Physics.gravity;
			velocity = (velocity + a * dt) * (1f / (1f + drag * dt));
			angularVelocity *= 1f / (1f + angularDrag * dt);
			transform.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 1e-6f)
				transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial sharedMaterial;

		/// <summary>The Rigidbody on this object or the nearest parent.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		// World box: centre, unit axes, half extents. False if the collider has no shape here.
		internal virtual bool GetBox(out Vector3 c, Vector3[] axis, float[] half) { c = Vector3.zero; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool GetBox(out Vector3 c, Vector3[] axis, float[] half)
		{
			Transform t = transform;
			c = t.TransformPoint(center);
			Quaternion r = t.rotation;
			Vector3 s = Vector3.Scale(t.lossyScale, size);
			axis[0] = r * Vector3.right; axis[1] = r * Vector3.up; axis[2] = r * Vector3.forward;
			half[0] = Mathf.Abs(s.x) * 0.5f; half[1] = Mathf.Abs(s.y) * 0.5f; half[2] = Mathf.Abs(s.z) * 0.5f;
			return true;
		}
	}

	/// <summary>No mesh data is held, so it takes no part in overlaps or raycasts.</summary>
	public class MeshCollider : Collider { }

	public class WheelCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		/// <summary>The other Rigidbody's object, or the other collider's when it has none.</summary>
		public GameObject gameObject { get { Rigidbody rb = rigidbody; return rb != null ? rb.gameObject : collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
	}

	/// <summary>
	/// Oriented boxes (BoxCollider with the full rotation and scale of its transform) tested by separating axes.
	/// Pairs are touching when closer than a small skin. Solid pairs with a non-kinematic body are pushed apart and
	/// lose their approaching normal speed (no bounce); kinematic and static sides do not move.
	/// Like Unity, no Exit is sent when a collider is disabled, deactivated or destroyed while touching.
	/// </summary>
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		public const int DefaultRaycastLayers = -5;
		const float Skin = 0.02f;

		class Shape
		{
			public Collider col;
			public Rigidbody rb;
			public Vector3 c;
			public Vector3[] axis = new Vector3[3];
			public float[] half = new float[3];
			public float reach;
		}

		struct Pair
		{
			public Collider a, b;
			public bool trigger;
		}

		static Dictionary<(Collider, Collider), Pair> touching = new Dictionary<(Collider, Collider), Pair>();
		static List<Shape> queryShapes;
		static Collider[] known;
		static (float, float) queryTime;

		public static void Simulate(float step)
		{
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
				rb.Integrate(step);

			known = Object.FindObjectsOfType<Collider>();
			List<Shape> shapes = Shapes(known);
			var now = new Dictionary<(Collider, Collider), Pair>();
			var events = new List<(string, Pair, Vector3, Vector3, Vector3)>();
			for (int i = 0; i < shapes.Count; i++)
				for (int j = i + 1; j < shapes.Count; j++)
				{
					Shape s = shapes[i], o = shapes[j];
					if (s.rb != null && s.rb == o.rb) continue;
					bool trigger = s.col.isTrigger || o.col.isTrigger;
					if (trigger ? s.rb == null && o.rb == null : !Dynamic(s.rb) && !Dynamic(o.rb)) continue;
					Vector3 n;
					float depth;
					if (!Overlap(s, o, out n, out depth)) continue;
					var key = Key(s.col, o.col);
					var pair = new Pair { a = key.Item1, b = key.Item2, trigger = trigger };
					now[key] = pair;
					Vector3 relVel = Vel(o.rb) - Vel(s.rb);
					Vector3 point = (Closest(o, s.c) + Closest(s, o.c)) * 0.5f;
					if (!trigger) Resolve(s.rb, o.rb, n, depth);
					if (!touching.ContainsKey(key))
					{
						if (pair.a != s.col) { n = -n; relVel = -relVel; }
						events.Add((trigger ? "OnTriggerEnter" : "OnCollisionEnter", pair, n, point, relVel));
					}
				}
			foreach (var kv in touching)
			{
				Pair p = kv.Value;
				if (now.ContainsKey(kv.Key) || !Alive(p.a) || !Alive(p.b)) continue;
				Vector3 relVel = Vel(p.b.attachedRigidbody) - Vel(p.a.attachedRigidbody);
				events.Add((p.trigger ? "OnTriggerExit" : "OnCollisionExit", p, Vector3.zero, Vector3.zero, relVel));
			}
			touching = now;
			queryShapes = null;
			foreach (var e in events)
			{
				// n points from a to b; each side gets the normal pointing toward itself
				// (relative velocity = other's minus own)
				Send(e.Item1, e.Item2.a, e.Item2.b, -e.Item3, e.Item4, e.Item5);
				Send(e.Item1, e.Item2.b, e.Item2.a, e.Item3, e.Item4, -e.Item5);
			}
		}

		static void Send(string msg, Collider self, Collider other, Vector3 normal, Vector3 point, Vector3 relVel)
		{
			if (!Alive(self) || !Alive(other)) return;
			object arg = other;
			if (msg.StartsWith("OnCollision"))
				arg = new Collision
				{
					collider = other,
					relativeVelocity = relVel,
					contacts = new[] { new ContactPoint { point = point, normal = normal, thisCollider = self, otherCollider = other } }
				};
			GameObject go = self.gameObject;
			go.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != go && Alive(self) && Alive(other))
				rb.gameObject.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
		}

		static bool Alive(Collider c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }
		static bool Dynamic(Rigidbody rb) { return rb != null && !rb.isKinematic; }
		static Vector3 Vel(Rigidbody rb) { return rb != null ? rb.velocity : Vector3.zero; }

		static (Collider, Collider) Key(Collider a, Collider b)
		{
			return a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
		}

		static List<Shape> Shapes(Collider[] colliders)
		{
			var list = new List<Shape>();
			foreach (Collider col in colliders)
			{
				if (!Alive(col)) continue;
				var s = new Shape { col = col };
				if (!col.GetBox(out s.c, s.axis, s.half)) continue;
				s.rb = col.attachedRigidbody;
				s.reach = new Vector3(s.half[0], s.half[1], s.half[2]).magnitude;
				list.Add(s);
			}
			return list;
		}

		// Separating-axis test; n is the axis of least penetration, pointing from s to o.
		static bool Overlap(Shape s, Shape o, out Vector3 n, out float depth)
		{
			n = Vector3.up;
			depth = float.MaxValue;
			Vector3 d = o.c - s.c;
			float reach = s.reach + o.reach + Skin;
			if (d.sqrMagnitude > reach * reach) return false;
			for (int k = 0; k < 15; k++)
			{
				Vector3 l = k < 3 ? s.axis[k] : k < 6 ? o.axis[k - 3] : Vector3.Cross(s.axis[(k - 6) / 3], o.axis[(k - 6) % 3]);
				float len = l.magnitude;
				if (len < 1e-4f) continue;
				l /= len;
				float dist = Vector3.Dot(d, l);
				float pen = Radius(s, l) + Radius(o, l) - Mathf.Abs(dist);
				if (pen < -Skin) return false;
				if (pen < depth) { depth = pen; n = dist < 0f ? -l : l; }
			}
			return true;
		}

		static float Radius(Shape s, Vector3 l)
		{
			float r = 0f;
			for (int i = 0; i < 3; i++) r += s.half[i] * Mathf.Abs(Vector3.Dot(s.axis[i], l));
			return r;
		}

		static Vector3 Closest(Shape s, Vector3 p)
		{
			Vector3 r = s.c;
			for (int i = 0; i < 3; i++) r += s.axis[i] * Mathf.Clamp(Vector3.Dot(p - s.c, s.axis[i]), -s.half[i], s.half[i]);
			return r;
		}

		// Pushes the movable sides apart along n (from a to b) and removes their approaching speed.
		static void Resolve(Rigidbody a, Rigidbody b, Vector3 n, float depth)
		{
			float ia = Dynamic(a) ? 1f / a.mass : 0f, ib = Dynamic(b) ? 1f / b.mass : 0f;
			if (ia + ib <= 0f) return;
			if (depth > 0f)
			{
				if (ia > 0f) a.transform.position -= n * (depth * ia / (ia + ib));
				if (ib > 0f) b.transform.position += n * (depth * ib / (ia + ib));
			}
			float vn = Vector3.Dot(Vel(b) - Vel(a), n);
			if (vn >= 0f) return;
			float j = -vn / (ia + ib);
			if (ia > 0f) a.velocity -= n * (j * ia);
			if (ib > 0f) b.velocity += n * (j * ib);
		}

		/// <summary>
		/// Triggers are hit; a ray that starts inside a box does not hit it. The boxes are gathered once per step or
		/// frame (by Time.time / unscaledTime), so a collider moved since then is seen where it stood; colliders
		/// created after the last step are found from the next step on.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			float dl = direction.magnitude;
			if (dl < 1e-6f) return false;
			Vector3 dir = direction / dl;
			bool found = false;
			if (queryShapes == null || queryTime != (Time.time, Time.unscaledTime))
			{
				queryShapes = Shapes(known ?? Object.FindObjectsOfType<Collider>());
				queryTime = (Time.time, Time.unscaledTime);
			}
			foreach (Shape s in queryShapes)
			{
				if (!Alive(s.col) || (layerMask & (1 << s.col.gameObject.layer)) == 0) continue;
				Vector3 w = s.c - origin;
				float along = Mathf.Max(0f, Mathf.Min(Vector3.Dot(w, dir), maxDistance));
				if ((w - dir * along).sqrMagnitude > s.reach * s.reach) continue;
				float tMin = 0f, tMax = maxDistance;
				int enterAxis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = Vector3.Dot(origin - s.c, s.axis[i]), v = Vector3.Dot(dir, s.axis[i]);
					if (Mathf.Abs(v) < 1e-8f) { miss = Mathf.Abs(o) > s.half[i]; continue; }
					float t1 = (-s.half[i] - o) / v, t2 = (s.half[i] - o) / v;
					if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
					if (t1 > tMin) { tMin = t1; enterAxis = i; }
					if (t2 < tMax) tMax = t2;
					miss = tMin > tMax;
				}
				if (miss || enterAxis < 0 || (found && tMin >= hitInfo.distance)) continue;
				found = true;
				Vector3 ax = s.axis[enterAxis];
				hitInfo = new RaycastHit
				{
					point = origin + dir * tMin,
					distance = tMin,
					collider = s.col,
					normal = Vector3.Dot(dir, ax) > 0f ? -ax : ax
				};
			}
			return found;
		}
	}
}
