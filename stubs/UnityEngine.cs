// Stand-in for the Unity engine, which can't run here: not the engine, only what the scripts call
// and what a host (the tests, the example) needs to make objects, send messages and move the clock.
// It draws, simulates and loads nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		public bool destroyed { get; private set; }

		public static void Destroy (Object obj) {
			obj.destroyed = true;
		}

		// No scene is ever unloaded here, so every object already stays.
		public static void DontDestroyOnLoad (Object target) {
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		private List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default (T);
		}

		// The stand-in has no hierarchy: the children are the object itself, skipped while inactive unless asked.
		public T GetComponentInChildren<T> (bool includeInactive = false) {
			return activeSelf || includeInactive ? GetComponent<T> () : default (T);
		}

		// Calls the named method, public or not, on every behaviour of this object.
		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (component is MonoBehaviour && method != null) {
					method.Invoke (component, null);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public string tag {
			get { return gameObject.tag; }
		}
	}

	public class MonoBehaviour : Component {
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine (routine);
			Engine.Resume (coroutine);
			return coroutine;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}

	public struct Rect {
		public float x, y, width, height;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Coroutine {
		public IEnumerator routine;
		public float resumeAt;

		public Coroutine (IEnumerator routine) {
			this.routine = routine;
		}
	}

	// The host's side of the engine: its clock and the coroutines that wait on it.
	public static class Engine {
		private static float time;
		private static List<Coroutine> waiting = new List<Coroutine> ();

		// Runs the routine to its next yield and, unless it ended, keeps it until it is due:
		// after WaitForSeconds once the clock has moved on that far, else at the next step.
		public static void Resume (Coroutine coroutine) {
			if (coroutine.routine.MoveNext ()) {
				WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
				coroutine.resumeAt = time + (wait != null ? wait.seconds : 0f);
				waiting.Add (coroutine);
			}
		}

		// One step: the clock moves on by seconds and every coroutine that is due goes on.
		public static void Step (float seconds) {
			time += seconds;
			foreach (Coroutine coroutine in waiting.ToArray ()) {
				if (coroutine.resumeAt <= time) {
					waiting.Remove (coroutine);
					Resume (coroutine);
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex;
	}

	// Loads no scene: it keeps the build index of the last one asked for.
	public static class SceneManager {
		private static Scene activeScene;

		public static Scene GetActiveScene () {
			return activeScene;
		}

		public static void LoadScene (int sceneBuildIndex) {
			activeScene.buildIndex = sceneBuildIndex;
		}
	}
}

namespace UnityEngine.UI {

	// Stand-in for Unity UI's Text: draws nothing and keeps the alpha it fades to.
	public class Text : Component {
		public string text;
		public float alpha { get; private set; } = 1f;

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
			this.alpha = alpha;
		}
	}
}
