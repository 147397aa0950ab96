// Stand-in for the Unity engine: the members that the project calls, and the engine's part
// (one frame, level loads, coroutines) that the host drives through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { Escape }

	public enum SendMessageOptions { DontRequireReceiver }

	public class GameObject {
		public string name, tag;
		public bool activeSelf = true;
		public readonly List<Component> components = new List<Component>();
		internal bool started;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public void SetActive(bool value) { activeSelf = value; }

		public Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// Calls the method of that name, public or private, on every component of the object.
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.DontRequireReceiver) {
			// Unity's default option is RequireReceiver, which logs an error when no component has
			// the method; here options is ignored and a missing method is skipped.
			foreach (var component in components.ToList())
				component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) { Host.Resume(routine); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Mathf {
		public static float Ceil(float f) => (float)Math.Ceiling(f);
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for the run, unlike Unity, which saves PlayerPrefs between
		/// sessions.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) => values.GetValueOrDefault(key);
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) => Host.key == key;
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation {
		public float progress;
		internal int level;
	}

	public static class Application {
		public static int loadedLevel;
		public static event Action quitting;
		internal static AsyncOperation loading;

		// Replaces the scene at once: every object and coroutine goes, then the level's builder runs.
		public static void LoadLevel(int index) {
			Host.objects.Clear();
			Host.routines.Clear();
			loading = null;
			loadedLevel = index;
			Host.scenes[index]();
		}

		public static AsyncOperation LoadLevelAsync(int index) => loading = new AsyncOperation { level = index };

		/// <summary>
		/// Quit only raises quitting here; in Unity it also closes the built player.
		/// </summary>
		public static void Quit() { quitting?.Invoke(); }
	}

	// The host's part: the scene builders by build index, the scene's objects, a key pressed for
	// the next frame, and one frame.
	public static class Host {
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static KeyCode? key;
		static double clock;
		internal static readonly List<(IEnumerator routine, float due)> routines = new List<(IEnumerator, float)>();

		internal static void Resume(IEnumerator routine) {
			if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// Start once for each active object's scripts, then Update, then the coroutines that were due.
		public static void Frame(float length) {
			var loading = Application.loading;
			if (loading != null) {
				// Progress climbs a fixed 0.3 per frame to 0.9 and the level loads on the next
				// frame, unlike Unity, where progress follows the real load.
				if (loading.progress >= 0.9f) Application.LoadLevel(loading.level);
				else loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
			}
			var waiting = routines.ToList();
			Time.deltaTime = length * Time.timeScale;
			Time.time = (float)(clock += Time.deltaTime);
			var active = objects.Where(o => o.activeSelf).ToList();
			foreach (var o in active.Where(o => !o.started)) {
				o.started = true;
				o.SendMessage("Start");
			}
			foreach (var o in active) o.SendMessage("Update");
			foreach (var due in waiting.Where(r => r.due <= Time.time)) {
				routines.Remove(due);
				Resume(due.routine);
			}
			key = null;
		}
	}
}
