// Stands in for the Unity engine's player loop and its static services (Time, Input,
// Application, PlayerPrefs, SceneManager). Engine.Step is the stand-in's own: the host calls it
// to play one frame. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Call {
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Call> invokes = new List<Call> ();

		/// <summary>
		/// One frame: clocks, Start, Update, due Invokes and clip events, one physics step, then a
		/// requested scene load.
		/// </summary>
		public static void Step (float deltaTime) {
			Time.unscaledTime += deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> ().Where (b => !b.started).ToList ()) {
				if (Alive (behaviour)) {
					behaviour.started = true;
					Run (behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> ().Where (b => b.started).ToList ()) {
				if (Alive (behaviour))
					Run (behaviour, "Update");
			}
			RunInvokes ();
			foreach (Animator animator in Live<Animator> ().ToList ())
				animator.Play ();
			if (Time.deltaTime > 0)
				Physics (Time.deltaTime);
			SceneManagement.SceneManager.Load ();
		}

		static void RunInvokes () {
			while (true) {
				Call call = invokes.Where (c => c.due <= Time.time).OrderBy (c => c.due).FirstOrDefault ();
				if (call == null)
					return;
				if (call.rate > 0)
					call.due += call.rate;
				else
					invokes.Remove (call);
				Run (call.owner, call.method);
			}
		}

		static void Physics (float step) {
			foreach (Rigidbody2D body in Live<Rigidbody2D> ().Where (b => b.simulated).ToList ())
				body.Move (step);
			var colliders = Live<Collider2D> ().Where (c => c.body == null || c.body.simulated).ToList ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if (a && b && (a.isTrigger || b.isTrigger) && a.body != b.body && a.Overlaps (b)) {
						Send (a.gameObject, "OnTriggerEnter2D", b);
						Send (b.gameObject, "OnTriggerEnter2D", a);
					}
				}
			}
		}

		static IEnumerable<T> Live<T> () where T : Component {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ());
		}

		static bool Alive (MonoBehaviour behaviour) {
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static MethodInfo Find (MonoBehaviour behaviour, string method) {
			return behaviour.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		}

		static void Run (MonoBehaviour behaviour, string method, params object[] args) {
			Find (behaviour, method)?.Invoke (behaviour, args);
		}

		/// <summary>
		/// Calls the method on every MonoBehaviour of the GameObject that has it.
		/// </summary>
		internal static void Send (GameObject target, string method, object arg) {
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour> ().ToList ())
				Run (behaviour, method, arg);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode {
		Escape
	}

	public struct Touch {
		public Vector2 position;
	}

	/// <summary>
	/// The host sets what the player holds and touches.
	/// </summary>
	public static class Input {
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}
	}

	/// <summary>
	/// There is no browser and no player to quit: both calls are recorded.
	/// </summary>
	public static class Application {
		public static string openedUrl;
		public static bool quitRequested;

		public static void OpenURL (string url) {
			openedUrl = url;
		}

		public static void Quit () {
			quitRequested = true;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// The host's part: lays out the scene of that name.
		/// </summary>
		public static Action<string> layout;
		static string requested;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadScene (string sceneName) {
			requested = sceneName;
		}

		internal static void Load () {
			if (requested == null)
				return;
			string sceneName = requested;
			requested = null;
			foreach (GameObject obj in Engine.objects.Where (o => o.transform.parent == null).ToList ())
				Object.Destroy (obj);
			layout (sceneName);
		}
	}
}
