// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms,
// with only the members the scripts call. Frames, scenes and messages are run by Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// As in the engine, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>
		/// Destroys the object or component at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj != null) Engine.destroyQueue.Add(obj);
		}

		/// <summary>
		/// Copies a game object with its children and components; the copy is named "NAME(Clone)" and wakes at once.
		/// </summary>
		public static Object Instantiate(Object original) {
			// Only a GameObject can be copied in this stub, and passing a component throws on the
			// cast; Unity clones the component's whole object and returns the copied component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			Engine.AwakePending();
			return clone;
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			// Only components are searched, so asking for GameObject itself gives an empty array
			// in this stub, unlike Unity.
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().Where(Alive).ToArray();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool held;
		public bool activeSelf { get; private set; } = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
			if (value) Engine.AwakePending();
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			Attach(component);
			Engine.AwakePending();
			return component;
		}

		public T GetComponent<T>() {
			return components.Where(Alive).OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the method, private ones too, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			if (!Receive(methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal bool Receive(string methodName, object value) {
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) {
				received |= Engine.Call(script, methodName, value);
			}
			return received;
		}

		public static GameObject Find(string name) {
			// Names are matched whole, so a path such as "A/B" finds nothing in this stub, while
			// Unity's Find follows the path.
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		internal void Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour script) Engine.scripts.Add(script);
		}

		internal GameObject Clone(Transform parent) {
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.Attach(parent);
			foreach (Component component in components.Where(c => !(c is Transform))) {
				copy.Attach(component.Copy());
			}
			foreach (Transform child in transform) {
				child.gameObject.Clone(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

		internal virtual Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken;
		internal bool started;

		internal override Component Copy() {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName) {
			Engine.StartCoroutine(this, (IEnumerator)Engine.Find(GetType(), methodName).Invoke(this, null));
		}
	}

	/// <summary>
	/// Position is the parent's plus localPosition; rotations are kept as Euler angles.
	/// </summary>
	public class Transform : Component, IEnumerable {
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation;

		public Transform parent {
			get { return parentTransform; }
			// Only world position is kept when reparenting in this stub; Unity also keeps world
			// rotation and scale.
			set { Vector3 keep = position; Attach(value); position = keep; }
		}

		public Vector3 position {
			// Parent rotation and scale are ignored in this stub, while Unity transforms
			// localPosition by them.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Quaternion rotation {
			// World rotation is simply the local one in this stub; Unity combines it with the
			// parents' rotations.
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Vector3 eulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		/// <summary>
		/// Finds a direct child by name, inactive ones too.
		/// </summary>
		public Transform FindChild(string name) {
			return children.FirstOrDefault(child => child.gameObject.name == name);
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal void Attach(Transform newParent) {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}
	}
}
