// Stand-in for the maker's utility library (Belravio.Util): the singleton base, the log and the
// bool helpers over PlayerPrefs, with only the members the scripts call.
using System.Diagnostics;
using System.Linq;
using UnityEngine;

namespace Belravio.Util {
	/// <summary>
	/// One instance of T, found in the scene or made on first use, kept across scene loads.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new() {
		private static T instance;

		public static T Instance {
			get {
				if (instance == null) instance = FindObjectOfType<T>();
				if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return instance;
			}
		}

		/// <summary>
		/// A second instance destroys itself.
		/// </summary>
		protected virtual void Awake() {
			if (instance != null && instance != this) {
				Destroy(gameObject);
				return;
			}
			instance = this as T;
			DontDestroyOnLoad(gameObject);
		}
	}

	public static class Log {
		/// <summary>
		/// Compiled only into files that define DEBUG_LOG_ENABLE.
		/// </summary>
		[Conditional("DEBUG_LOG_ENABLE")]
		public static void D(object message) { UnityEngine.Debug.Log(message); }

		public static void E(object message) { UnityEngine.Debug.Log(message); }
	}

	/// <summary>
	/// Bools as 0 or 1, bool arrays as a string of 0s and 1s; an unset array reads as empty.
	/// </summary>
	public static class PlayerPrefsX {
		public static bool GetBool(string key, bool defaultValue) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }
		public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
		public static bool[] GetBoolArray(string key) { return PlayerPrefs.GetString(key).Select(c => c == '1').ToArray(); }
		public static void SetBoolArray(string key, bool[] value) { PlayerPrefs.SetString(key, string.Concat(value.Select(b => b ? '1' : '0'))); }
	}
}
