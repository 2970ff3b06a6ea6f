// Stand-in for the Unity engine and its UI (UnityEngine, UnityEngine.UI): only the members the
// scripts call, behaving as the engine does, with no rendering, physics or sound. Engine at the
// bottom is the stand-in's own driver, not Unity's: the start and the tests run frames through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Any object is cloned as a new, empty GameObject named with "(Clone)" and no components;
		/// Unity copies the original object, components included, and returns a clone of the
		/// original's type.
		/// </summary>
		public static Object Instantiate(Object original) {
			return new GameObject(original.name + "(Clone)");
		}

		public static T FindObjectOfType<T>() where T : Object {
			return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>()).FirstOrDefault();
		}
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) {
				Engine.objects.Add(this);
			}
		}

		/// <summary>
		/// Objects have no parents here, so this is just activeSelf; in Unity an inactive parent
		/// makes it false.
		/// </summary>
		public bool activeInHierarchy { get { return activeSelf; } }

		public void SetActive(bool value) {
			activeSelf = value;
			if (value && !Engine.building) {
				Engine.Awake(this);
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// A method that no script has is silently skipped here; Unity by default logs an error
		/// when a message has no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>()) {
				script.Call(methodName, value);
			}
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print(object message) {
			Console.WriteLine(message);
		}

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(Tuple.Create(Engine.time + time, this, methodName));
		}

		internal void Call(string methodName, object value = null) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				// The engine logs a script's exception and goes on with the frame.
				Console.WriteLine(e.InnerException);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion localRotation;

		public void LookAt(Transform target) {
			Vector3 d = new Vector3(target.position.x - position.x, target.position.y - position.y, target.position.z - position.z);
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			localRotation = Quaternion.Euler((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	/// <summary>
	/// Holds the Euler angles in degrees.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public static class Mathf {
		public static float SmoothStep(float from, float to, float t) {
			t = Math.Clamp(t, 0, 1);
			t = -2 * t * t * t + 3 * t * t;
			return to * t + from * (1 - t);
		}
	}

	/// <summary>
	/// Values live only in memory for the process; Unity writes PlayerPrefs to disk so they outlast
	/// the run.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) {
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	/// <summary>
	/// No art is shipped: every asset is a blank placeholder of the asked name.
	/// </summary>
	public static class Resources {
		public static Object Load(string path, Type systemTypeInstance) {
			Object asset = systemTypeInstance == typeof(GameObject) ? new GameObject(path, false) : (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}

		public static T Load<T>(string path) where T : Object {
			return (T)Load(path, typeof(T));
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>
	/// Only Escape is defined here; Unity's KeyCode names every key, so other key names fail to
	/// parse in the start's key command.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return Engine.keysDown.Contains(key);
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static int loadedLevel;

		public static void LoadLevel(string name) {
			if (Array.IndexOf(Engine.scenes, name) < 0) {
				Console.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			} else {
				Engine.pendingScene = name;
			}
		}

		public static void LoadLevel(int index) {
			LoadLevel(Engine.scenes[index]);
		}

		public static void OpenURL(string url) {
			Console.WriteLine("Opening " + url);
		}

		public static void Quit() {
			Environment.Exit(0);
		}
	}

	public static class QualitySettings {
		static int level;

		public static int GetQualityLevel() {
			return level;
		}

		public static void SetQualityLevel(int index) {
			level = index;
		}
	}

	public class Sprite : Object {
	}

	public class Animator : Behaviour {
	}

	public class Collider : Component {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		bool playing;

		public bool isPlaying { get { return playing && enabled; } }

		public void Play() {
			playing = true;
		}

		public void Stop() {
			playing = false;
		}
	}

	/// <summary>
	/// The stand-in's driver: holds the loaded scene and runs its frames.
	/// </summary>
	public static class Engine {
		/// <summary>
		/// Scene names in build order, and what builds a scene's objects by its name.
		/// </summary>
		public static string[] scenes = new string[0];
		public static Action<string> build;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static string pendingScene;
		internal static bool building;
		internal static float time;

		public static void Press(KeyCode key) {
			keysDown.Add(key);
		}

		/// <summary>
		/// Loads a pending scene first, then runs Start and Update on the active scripts and the
		/// invokes that fall due.
		/// </summary>
		public static void Frame(float seconds) {
			if (pendingScene != null) {
				objects.Clear();
				invokes.Clear();
				Application.loadedLevelName = pendingScene;
				Application.loadedLevel = Array.IndexOf(scenes, pendingScene);
				pendingScene = null;
				building = true;
				build(Application.loadedLevelName);
				building = false;
				foreach (GameObject o in objects.ToArray()) {
					if (o.activeSelf) {
						Awake(o);
					}
				}
			}
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour script in Running()) {
				if (!script.started && script.gameObject.activeSelf && script.enabled) {
					script.started = true;
					script.Call("Start");
				}
			}
			foreach (MonoBehaviour script in Running()) {
				if (script.started && script.gameObject.activeSelf && script.enabled) {
					script.Call("Update");
				}
			}
			Tuple<float, MonoBehaviour, string> due;
			while ((due = invokes.Where(i => i.Item1 <= time).OrderBy(i => i.Item1).FirstOrDefault()) != null) {
				invokes.Remove(due);
				due.Item2.Call(due.Item3);
			}
			keysDown.Clear();
		}

		static MonoBehaviour[] Running() {
			return objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
		}

		internal static void Awake(GameObject o) {
			foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>().Where(s => !s.awoken)) {
				script.awoken = true;
				script.Call("Awake");
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}
