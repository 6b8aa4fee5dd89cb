// Stands in for the Unity engine's Animator, renderers, audio and UI: they keep what the scripts
// set, and the Animator plays the host's clips of animation events. No drawing, no sound. Not
// Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class AnimationEvent {
		public string functionName;
		public float time;
		public float floatParameter;
		public int intParameter;
	}

	public class Animator : Component {
		public float speed = 1;
		/// <summary>
		/// The host's clips by trigger name, their events in order of time.
		/// </summary>
		public Dictionary<string, List<AnimationEvent>> clips = new Dictionary<string, List<AnimationEvent>> ();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();
		List<AnimationEvent> playing;
		string waiting;
		float startTime;
		int next;

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}

		public void SetFloat (string name, float value) {
			floats [name] = value;
		}

		public float GetFloat (string name) {
			return floats.TryGetValue (name, out float value) ? value : 0;
		}

		/// <summary>
		/// Plays the trigger's clip, or keeps it until the playing clip ends.
		/// </summary>
		public void SetTrigger (string name) {
			if (!clips.ContainsKey (name))
				return;
			if (playing == null)
				Begin (name);
			else
				waiting = name;
		}

		void Begin (string name) {
			playing = clips [name];
			startTime = Time.time;
			next = 0;
		}

		internal void Play () {
			while (playing != null) {
				if (next == playing.Count) {
					playing = null;
					if (waiting != null)
						Begin (waiting);
					waiting = null;
				} else if (playing [next].time / speed <= Time.time - startTime) {
					Fire (playing [next++]);
				} else {
					return;
				}
			}
		}

		void Fire (AnimationEvent animationEvent) {
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo method = Engine.Find (behaviour, animationEvent.functionName);
				Type type = method?.GetParameters ().FirstOrDefault ()?.ParameterType;
				if (method != null)
					method.Invoke (behaviour, type == null ? null : new[] { type == typeof(int) ? animationEvent.intParameter : (object)animationEvent.floatParameter });
			}
		}
	}

	public class TrailRenderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Component {
		public Color color = new Color (1, 1, 1, 1);
	}

	/// <summary>
	/// Counts its plays.
	/// </summary>
	public class AudioSource : Component {
		public int timesPlayed;

		public void Play () {
			timesPlayed++;
		}
	}

	public class CanvasGroup : Component {
		public float alpha = 1;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
	}

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}
}
