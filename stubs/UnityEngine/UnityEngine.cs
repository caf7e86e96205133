// A plain stand-in for the Unity engine: the members that the scripts call, and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			// The copy gets only the name and tag, with no components or active flag, unlike
			// Unity's Instantiate, which clones the whole object.
			var copy = new GameObject (original.name + "(Clone)") { tag = (original as GameObject).tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}

		public static void Destroy (Object obj, float t = 0f) {
			// The delay t is ignored and the object leaves the scene at the end of the current
			// frame, unlike Unity, which waits t seconds.
			Engine.destroyed.Add (obj as GameObject ?? ((Component)obj).gameObject);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

		public static GameObject FindWithTag (string tag) => Engine.scene.FirstOrDefault (g => g.activeSelf && g.tag == tag);

		public static GameObject Find (string name) => Engine.scene.FirstOrDefault (g => g.activeSelf && g.name == name);

		public void SendMessage (string methodName, object value = null) => Send (methodName, value, false);

		public void SendMessageUpwards (string methodName) => Send (methodName, null, true);

		// Calls the method on each component that has it, up the parents' chain when asked.
		void Send (string methodName, object value, bool upwards) {
			bool received = false;
			for (var t = transform; t != null; t = upwards ? t.parent : null)
				foreach (var component in t.gameObject.components.ToArray ()) {
					var method = component.GetType ().GetMethod (methodName, Engine.AnyInstance);
					if (method == null)
						continue;
					method.Invoke (component, method.GetParameters ().Length == 0 ? null : new[] { value });
					received = true;
				}
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public new string name => gameObject.name;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (string methodName) {
			Engine.Resume (this, (IEnumerator)GetType ().GetMethod (methodName, Engine.AnyInstance).Invoke (this, null));
		}

		public static void print (object message) => Debug.Log (message);
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		/// <summary>
		/// A plain field here: a child keeps its own position when its parent moves, unlike Unity's
		/// Transform.parent.
		/// </summary>
		public Transform parent;

		public void Rotate (float x, float y, float z) {
			rotation.eulerAngles.x += x;
			rotation.eulerAngles.y += y;
			rotation.eulerAngles.z += z;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Sprite : Object {
	}

	public class Collision {
		public Collider collider;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which persists them between
		/// runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new ();

		public static int GetInt (string key) => ints.GetValueOrDefault (key);

		public static void SetInt (string key, int value) => ints[key] = value;
	}

	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel (int index) {
			Engine.scene.Clear ();
			Engine.waiting.Clear ();
			loadedLevel = index;
		}
	}

	public static class Time {
		public static float timeScale = 1f;
	}

	// The host's frame loop: what the engine does each frame.
	public static class Engine {
		internal const BindingFlags AnyInstance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		internal static List<GameObject> scene = new ();
		internal static List<GameObject> destroyed = new ();
		internal static List<(MonoBehaviour owner, IEnumerator routine, float wake)> waiting = new ();
		static float clock;

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ())
				waiting.Add ((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}

		public static void Frame (float seconds) {
			clock += seconds * Time.timeScale;
			// Every new script's Start comes before the frame's Updates.
			var scripts = scene.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToArray ();
			foreach (var script in scripts.Where (s => Runs (s) && !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
			foreach (var script in scripts.Where (Runs))
				Call (script, "Update");
			// The margin keeps rounding from holding a wait over a frame.
			foreach (var w in waiting.ToArray ())
				if (w.wake <= clock + 0.0001f && waiting.Remove (w))
					Resume (w.owner, w.routine);
			foreach (var g in destroyed) {
				scene.Remove (g);
				waiting.RemoveAll (w => w.owner.gameObject == g);
			}
			destroyed.Clear ();
		}

		static bool Runs (MonoBehaviour script) => script.enabled && script.gameObject.activeSelf;

		static void Call (MonoBehaviour script, string methodName) => script.GetType ().GetMethod (methodName, AnyInstance)?.Invoke (script, null);
	}
}
