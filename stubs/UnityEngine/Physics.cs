// A plain stand-in for the Unity engine, not the engine itself: box physics with no gravity and
// no collision response. Bodies move by their velocity; boxes report when they meet and part.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each frame, after FixedUpdate, Step moves every active non-kinematic body by its
	/// drag-reduced velocity, then checks every pair of boxes against last frame's contacts to pick
	/// the trigger or collision message, and Raycast tests rays against the same boxes.
	/// </summary>
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		bool kinematic;
		public bool useGravity = true;
		public float drag;
		public float angularDrag = 0.05f;
		public float mass = 1f;
		internal bool sleeping;

		/// <summary>
		/// As in the engine, a body loses its motion when it turns kinematic.
		/// </summary>
		public bool isKinematic {
			get { return kinematic; }
			set {
				if (value) velocity = angularVelocity = Vector3.zero;
				kinematic = value;
			}
		}

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			switch (mode) {
			case ForceMode.Force: velocity += force * Time.deltaTime / mass; break;
			case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			case ForceMode.VelocityChange: velocity += force; break;
			}
		}

		public bool IsSleeping() { return sleeping; }

		public void WakeUp() { sleeping = false; }
	}

	/// <summary>
	/// The box of the transform's localScale around its position.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal bool Holds(Vector3 p, int axis)
		{
			return Mathf.Abs(p[axis] - transform.position[axis]) < transform.localScale[axis] / 2f;
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Rigidbody rigidbody { get { return collider.rigidbody; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		internal static readonly HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();

		/// <summary>
		/// The nearest box hit within the distance, skipping a box that holds the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (Collider c in Colliders()) {
				if (c.Holds(origin, 0) && c.Holds(origin, 1) && c.Holds(origin, 2)) continue;
				float near = 0f, far = distance;
				for (int axis = 0; axis < 3 && near <= far; axis++) {
					float low = c.transform.position[axis] - c.transform.localScale[axis] / 2f - origin[axis];
					float high = low + c.transform.localScale[axis];
					if (Mathf.Abs(d[axis]) < 1E-06f) {
						if (low > 0f || high < 0f) near = far + 1f;
					} else {
						float t1 = low / d[axis], t2 = high / d[axis];
						near = System.Math.Max(near, System.Math.Min(t1, t2));
						far = System.Math.Min(far, System.Math.Max(t1, t2));
					}
				}
				if (near <= far) {
					distance = near;
					hitInfo.collider = c;
					hitInfo.point = origin + d * near;
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance);
		}

		static List<Collider> Colliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (Component c in Host.components) {
				Collider col = c as Collider;
				if (col != null && col.enabled && col.gameObject.active) found.Add(col);
			}
			return found;
		}

		/// <summary>
		/// Moves the bodies, then tells each pair of boxes, one of them with a Rigidbody, that they
		/// start, go on or stop overlapping: trigger messages if either is a trigger, else one
		/// OnCollisionEnter.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (Component c in Host.components.ToArray()) {
				Rigidbody body = c as Rigidbody;
				if (body == null || body.isKinematic || !body.gameObject.active) continue;
				body.velocity *= 1f - body.drag * dt;
				body.transform.position += body.velocity * dt;
				// Sleep here means only exact stillness, and angularVelocity never turns the body,
				// whereas Unity rotates bodies by angularVelocity and puts them to sleep below a
				// small energy threshold.
				body.sleeping = body.velocity == Vector3.zero && body.angularVelocity == Vector3.zero;
			}
			List<Collider> colliders = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (a.rigidbody == null && b.rigidbody == null)) continue;
					if (!Overlap(a, b)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					bool met = contacts.Contains(pair);
					if (a.isTrigger || b.isTrigger) {
						Tell(a, b, met ? "OnTriggerStay" : "OnTriggerEnter");
					} else if (!met) {
						// Solid boxes get only OnCollisionEnter, once per contact, whereas Unity
						// also sends OnCollisionStay each frame and OnCollisionExit when they
						// part.
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
					}
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in contacts) {
				if (now.Contains(pair) || !colliders.Contains(pair.Key) || !colliders.Contains(pair.Value)) continue;
				if (pair.Key.isTrigger || pair.Value.isTrigger) Tell(pair.Key, pair.Value, "OnTriggerExit");
			}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static bool Overlap(Collider a, Collider b)
		{
			for (int axis = 0; axis < 3; axis++) {
				float gap = Mathf.Abs(a.transform.position[axis] - b.transform.position[axis]);
				if (gap >= (a.transform.localScale[axis] + b.transform.localScale[axis]) / 2f) return false;
			}
			return true;
		}

		static void Tell(Collider a, Collider b, string message)
		{
			a.gameObject.SendMessage(message, b);
			b.gameObject.SendMessage(message, a);
		}
	}
}
