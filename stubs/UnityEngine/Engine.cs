// Stand-in for the Unity engine (UnityEngine): the player loop, scene loading, messages and
// coroutines, and the static services the scripts call (Time, Application, Input, Screen, Debug,
// Random, Resources, PlayerPrefs). Engine is not a Unity class: it is what the console host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static bool building;
		private static int frameCount;
		internal static string pendingLevel;

		/// <summary>
		/// The builders of the scenes, by name, registered by the host.
		/// </summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string LoadedScene { get; private set; }
		public static bool Quit { get; internal set; }

		/// <summary>
		/// Seconds a frame: 1/Application.targetFrameRate, 1/30 while it is unset.
		/// </summary>
		public static float FrameLength { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }

		private class Routine {
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public float Wait;
			public int Frame;
		}

		/// <summary>
		/// Forgets every object, kept ones too, for a new start of the game.
		/// </summary>
		public static void Reset() {
			objects.ForEach(go => go.destroyed = true);
			objects.Clear();
			scripts.Clear();
			routines.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
			Quit = false;
			Time.timeScale = 1;
			Application.targetFrameRate = -1;
		}

		/// <summary>
		/// Destroys the scene's objects but the kept ones, builds the named scene, then wakes its scripts.
		/// </summary>
		public static void Load(string name) {
			Console.WriteLine("scene " + name);
			foreach (GameObject go in objects.Where(go => !go.kept && go.transform.parent == null).ToList()) {
				DestroyNow(go);
			}
			LoadedScene = name;
			building = true;
			Scenes[name]();
			building = false;
			AwakePending();
		}

		/// <summary>
		/// Keeps a prefab out of the scene: it is never woken or updated, only copied by Instantiate.
		/// </summary>
		public static GameObject Hold(GameObject prefab) {
			prefab.held = true;
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform) Hold(child.gameObject);
			return prefab;
		}

		/// <summary>
		/// One frame: Start, Update, coroutines, physics, LateUpdate, then destroys and a level load.
		/// </summary>
		public static void Frame() {
			frameCount++;
			Time.deltaTime = Time.timeScale * FrameLength;
			ForEachScript(s => !s.started, s => { s.started = true; Call(s, "Start"); });
			ForEachScript(s => s.started, s => Call(s, "Update"));
			foreach (Routine routine in routines.ToList()) {
				if (!Object.Alive(routine.Owner)) {
					routines.Remove(routine);
				} else if (routine.Frame != frameCount && (routine.Wait -= Time.deltaTime) <= 0.0001f) {
					Step(routine);
				}
			}
			Physics.Step();
			ForEachScript(s => s.started, s => Call(s, "LateUpdate"));
			foreach (Object obj in destroyQueue.ToList()) DestroyNow(obj);
			destroyQueue.Clear();
			Input.tap = Input.back = false;
			Input.axes.Clear();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>
		/// Calls the method on every live script that has it, as the engine does for OnApplicationPause.
		/// </summary>
		public static void Broadcast(string methodName, object value) {
			ForEachScript(s => true, s => Call(s, methodName, value));
		}

		internal static void AwakePending() {
			if (building) return;
			for (int i = 0; i < scripts.Count; i++) {
				MonoBehaviour script = scripts[i];
				if (!script.awoken && Running(script)) {
					script.awoken = true;
					Call(script, "Awake");
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { Owner = owner, Body = body, Frame = frameCount };
			routines.Add(routine);
			Step(routine);
		}

		private static void Step(Routine routine) {
			if (!routine.Body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.Body.Current as WaitForSeconds;
			routine.Wait = wait == null ? 0 : wait.seconds;
		}

		private static bool Running(MonoBehaviour script) {
			return Object.Alive(script) && !script.gameObject.held && script.gameObject.activeInHierarchy;
		}

		private static void ForEachScript(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> action) {
			foreach (MonoBehaviour script in scripts.ToList()) {
				if (script.awoken && Running(script) && when(script)) action(script);
			}
		}

		private static void DestroyNow(Object obj) {
			obj.destroyed = true;
			if (obj is GameObject go) {
				objects.Remove(go);
				go.transform.Attach(null);
				foreach (Component component in go.components) component.destroyed = true;
				scripts.RemoveAll(s => s.gameObject == go);
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			} else {
				Component component = (Component)obj;
				component.gameObject.components.Remove(component);
				scripts.Remove(component as MonoBehaviour);
			}
		}

		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Finds a method by name on the type or its bases, private ones too.
		/// </summary>
		internal static MethodInfo Find(Type type, string methodName) {
			if (!methods.TryGetValue((type, methodName), out MethodInfo method)) {
				for (Type t = type; t != null && method == null; t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == methodName);
				}
				methods[(type, methodName)] = method;
			}
			return method;
		}

		/// <summary>
		/// Calls a message method with the value when it takes one; false when the script has none.
		/// As in the engine, an exception in a script is printed and the frame goes on.
		/// </summary>
		internal static bool Call(object target, string methodName, object value = null) {
			MethodInfo method = Find(target.GetType(), methodName);
			if (method == null) return false;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (Exception e) {
				Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e);
			}
			return true;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application {
		/// <summary>
		/// Frames per second; the frame loop takes 30 while it is unset (-1).
		/// </summary>
		public static int targetFrameRate = -1;

		/// <summary>
		/// Loads the scene at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void Quit() { Engine.Quit = true; }
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// What the host sets holds for one frame.
	/// </summary>
	public static class Input {
		public static bool tap;
		public static bool back;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetMouseButtonDown(int button) { return button == 0 && tap; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && back; }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
	}

	public static class Screen {
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Debug {
		public static bool isDebugBuild;
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class TextAsset : Object {
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources {
		/// <summary>
		/// Reads a text asset from Resources/ beside the program, by its path without the extension.
		/// </summary>
		public static Object Load(string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}
	}

	/// <summary>
	/// Saved values, one key=value a line in the file the host names, written on each set.
	/// </summary>
	public static class PlayerPrefs {
		private static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		private static string file;

		/// <summary>
		/// Reads the store from the file (none: memory only), as at a new start of the game.
		/// </summary>
		public static void Open(string path) {
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('='))) {
				values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static string GetString(string key, string defaultValue = "") {
			return values.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
