// Stand-in for the Unity engine's physics (UnityEngine): colliders are axis-aligned boxes from
// position and scale, rotation ignored. After each frame's Update, a non-kinematic Rigidbody falls
// and rests on what it falls onto, and pairs that start or stop touching get their messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 Size { get { return Vector3.one; } }
		internal Vector3 Min { get { return Middle - Half; } }
		internal Vector3 Max { get { return Middle + Half; } }
		private Vector3 Middle { get { return transform.position + Vector3.Scale(center, transform.lossyScale); } }
		private Vector3 Half { get { return Vector3.Scale(Size, transform.lossyScale) * 0.5f; } }
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		internal override Vector3 Size { get { return size; } }
	}

	public class CapsuleCollider : Collider {
		public float radius = 0.5f;
		public float height = 2;
		internal override Vector3 Size { get { return new Vector3(radius * 2, System.Math.Max(height, radius * 2), radius * 2); } }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		internal float fallSpeed;
	}

	public class Collision {
		public GameObject gameObject { get; private set; }
		public Collision(GameObject other) { gameObject = other; }
	}

	public struct RaycastHit {
		public Transform transform { get; internal set; }
	}

	public static class Physics {
		private const float Gravity = 9.81f;
		private const float Touch = 0.001f;
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Cast down: hits the highest solid collider under the sphere whose top is below its start.
		/// </summary>
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo) {
			Vector3 reach = new Vector3(radius, 0, radius);
			// The direction argument is ignored and the cast always goes straight down with no
			// length limit; Unity casts along direction.
			Collider hit = Object.FindObjectsOfType<Collider>().Where(c => !c.isTrigger && c.Max.y < origin.y && Across(c.Min, c.Max, origin - reach, origin + reach))
				.OrderByDescending(c => c.Max.y).FirstOrDefault();
			hitInfo = new RaycastHit { transform = hit == null ? null : hit.transform };
			return hit != null;
		}

		internal static void Step() {
			List<Collider> colliders = Object.FindObjectsOfType<Collider>().ToList();
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>().Where(b => !b.isKinematic)) {
				Collider own = body.GetComponent<Collider>();
				float bottom = own == null ? 0 : own.Min.y;
				body.fallSpeed += Gravity * Time.deltaTime;
				body.transform.position += Vector3.up * (-body.fallSpeed * Time.deltaTime);
				if (own == null || own.isTrigger) continue;
				foreach (Collider floor in colliders.Where(c => c != own && !c.isTrigger && Across(own.Min, own.Max, c.Min, c.Max))) {
					if (floor.Max.y <= bottom + Touch && floor.Max.y > own.Min.y) {
						body.transform.position += Vector3.up * (floor.Max.y - own.Min.y);
						body.fallSpeed = 0;
					}
				}
			}

			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && Across(a.Min, a.Max, b.Min, b.Max) && a.Min.y <= b.Max.y + Touch && b.Min.y <= a.Max.y + Touch) now.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) in now.Where(pair => !touching.Contains(pair))) {
				// Trigger messages go to every new pair in this stub, even when neither object has
				// a Rigidbody; Unity requires one on at least one side.
				if (a.isTrigger || b.isTrigger) {
					a.gameObject.Receive("OnTriggerEnter", b);
					b.gameObject.Receive("OnTriggerEnter", a);
				} else if (Falls(a) || Falls(b)) {
					a.gameObject.Receive("OnCollisionEnter", new Collision(b.gameObject));
					b.gameObject.Receive("OnCollisionEnter", new Collision(a.gameObject));
				}
			}
			// Only trigger pairs are told they parted; this stub never sends OnCollisionExit,
			// which Unity does.
			foreach ((Collider a, Collider b) in touching.Where(pair => !now.Contains(pair) && pair.Item1 != null && pair.Item2 != null)) {
				if (a.isTrigger || b.isTrigger) {
					a.gameObject.Receive("OnTriggerExit", b);
					b.gameObject.Receive("OnTriggerExit", a);
				}
			}
			touching = now;
		}

		private static bool Across(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax) {
			return aMin.x <= bMax.x + Touch && bMin.x <= aMax.x + Touch && aMin.z <= bMax.z + Touch && bMin.z <= aMax.z + Touch;
		}

		private static bool Falls(Collider c) {
			Rigidbody body = c.GetComponent<Rigidbody>();
			return body != null && !body.isKinematic;
		}
	}
}
