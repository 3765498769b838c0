// Plain stand-in for the Unity engine: only what src/ and the start call, with Engine.Frame
// running one frame in place of the engine's loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public bool activeSelf = true;
		internal List<Component> components = new ();

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}

		/// <summary>
		/// Only sets the flag, unlike Unity, where activating or deactivating an object also calls
		/// OnEnable or OnDisable on its scripts.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			var component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.activeSelf && o.name == name);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Camera : Component {
		public float orthographicSize;
	}

	public class AudioSource : Component {
		public bool enabled = true;
		public int plays;

		public void Play () {
			plays++;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (routine);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1, time;
	}

	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel (int level) {
			Engine.objects.Clear ();
			Engine.waiting.Clear ();
			loadedLevel = level;
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory in this stub, unlike Unity, which keeps them between runs of
		/// the program.
		/// </summary>
		static Dictionary<string, int> values = new ();

		public static int GetInt (string key) {
			return values.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public static class Engine {
		internal static List<GameObject> objects = new ();
		// Each waiting coroutine and the scaled time at which its wait is over.
		internal static Dictionary<IEnumerator, float> waiting = new ();

		internal static void Resume (IEnumerator routine) {
			waiting.Remove (routine);
			if (routine.MoveNext ()) {
				waiting[routine] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			}
		}

		public static void Frame (float deltaTime) {
			Time.time += deltaTime * Time.timeScale;
			var due = waiting.Where (w => w.Value <= Time.time).Select (w => w.Key).ToList ();
			foreach (var b in objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => !b.started).ToList ()) {
				b.started = true;
				b.GetType ().GetMethod ("Start", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (b, null);
			}
			foreach (var routine in due) {
				Resume (routine);
			}
		}
	}
}

namespace UnityEngine.UI { }
