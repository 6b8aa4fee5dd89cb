// Stands in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): a plain scene of objects for the scripts in src/ to run in. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Copies a GameObject with its children and components. Public fields are copied; those
		/// that point into the copied tree point at the copies.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation, Transform parent) {
			var copies = new Dictionary<Object, Object> ();
			GameObject copy = ((GameObject)original).Copy (parent, copies);
			foreach (var pair in copies.Where (p => p.Key is Component && !(p.Key is Transform))) {
				// Only public fields are copied, so a private [SerializeField] field keeps its
				// default in the clone. Unity copies serialized private fields too.
				foreach (FieldInfo field in pair.Key.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
					object value = field.GetValue (pair.Key);
					field.SetValue (pair.Value, value is Object part && copies.ContainsKey (part) ? copies [part] : value);
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// The object and its children leave the scene at once, their pending Invokes with them.
		/// </summary>
		public static void Destroy (Object obj) {
			// Only a GameObject can be destroyed here: passing a component throws
			// InvalidCastException. Unity would remove just that component.
			GameObject target = (GameObject)obj;
			foreach (Transform child in target.transform.children.ToArray ())
				Destroy (child.gameObject);
			target.transform.parent = null;
			target.destroyed = true;
			target.components.ForEach (c => c.destroyed = true);
			Engine.invokes.RemoveAll (c => c.owner.gameObject == target);
			Engine.objects.Remove (target);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// Joins the current scene.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
		}

		/// <summary>
		/// Awake never runs here, unlike Unity, which calls Awake at once on an active object.
		/// Start comes from the next Engine.Step instead.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInParent<T> () where T : Component {
			return GetComponent<T> () ?? transform.parent?.gameObject.GetComponentInParent<T> ();
		}

		internal GameObject Copy (Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject (name);
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copies [this] = copy;
			copies [transform] = copy.transform;
			foreach (Component component in components.Where (c => !(c is Transform))) {
				Component twin = (Component)Activator.CreateInstance (component.GetType ());
				twin.gameObject = copy;
				copy.components.Add (twin);
				copies [component] = twin;
			}
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Copy (copy.transform, copies);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> () where T : Component {
			return gameObject.GetComponentInParent<T> ();
		}
	}

	/// <summary>
	/// Position and scale only: rotation is carried but turns nothing. Setting parent keeps the
	/// local position.
	/// </summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); } }
		public Vector3 right { get { return Vector3.right; } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale (parent.lossyScale, localPosition); }
			set {
				if (parent == null) {
					localPosition = value;
				} else {
					Vector3 scale = parent.lossyScale;
					Vector3 offset = value - parent.position;
					localPosition = new Vector3 (offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
				}
			}
		}
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
		internal bool started;

		public void Invoke (string methodName, float time) {
			InvokeRepeating (methodName, time, 0);
		}

		/// <summary>
		/// On the scaled clock; a rate of 0 calls once.
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add (new Engine.Call { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (c => c.owner == this && c.method == methodName);
		}
	}

	public class HideInInspector : Attribute {
	}
}
