// Stand-in for the Unity Android player's services: time, input (set by the host for the next
// frame), the camera and screen, Application, PlayerPrefs (kept in a text file), Resources, Debug and
// the attribute and yield types the scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime = 1f / 60;
	}

	public enum TouchPhase {
		Began,
		Moved,
		Ended,
	}

	public enum KeyCode {
		J,
		K,
		Escape,
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		static List<KeyCode> keys = new List<KeyCode>();

		static Input () {
			Clear();
		}

		public static Touch[] touches { get; private set; }
		public static int touchCount { get { return touches.Length; } }
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains(key);
		}

		/// <summary>The host's touch 0 for the next frame, at screen pixel x, y; the mouse goes there too.</summary>
		public static void SetTouch (TouchPhase phase, float x, float y) {
			touches = new Touch[] { new Touch { phase = phase, position = new Vector2(x, y) } };
			mousePosition = new Vector3(x, y, 0);
		}

		/// <summary>A key down in the next frame.</summary>
		public static void SetKey (KeyCode key) {
			keys.Add(key);
		}

		internal static void Clear () {
			touches = new Touch[0];
			keys.Clear();
		}
	}

	// Orthographic, size 5, on a 1280 x 720 screen.
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				Component found = Engine.components.Find(c => c is Camera && c.gameObject.activeInHierarchy);
				return (Camera)found;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unit = orthographicSize * 2 / 720;
			Vector3 at = transform.position;
			return new Vector3(at.x + (position.x - 640) * unit, at.y + (position.y - 360) * unit, at.z + position.z);
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public enum RuntimePlatform {
		Android,
	}

	public enum SystemLanguage {
		French,
		German,
		Russian,
		Portuguese,
		Spanish,
		Japanese,
		Korean,
		Unknown,
	}

	public static class Application {
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// The language of the current UI culture, by its English name.
		public static SystemLanguage systemLanguage {
			get {
				CultureInfo culture = CultureInfo.CurrentUICulture;
				if (!culture.IsNeutralCulture && culture.Parent.Name != "") {
					culture = culture.Parent;
				}
				SystemLanguage language;
				return Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.Unknown;
			}
		}

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			Engine.loading = name;
		}
	}

	// Kept in a plain text file, key=value a line, named by PLAYERPREFS (default playerprefs.txt).
	public static class PlayerPrefs {
		static Dictionary<string, string> loaded;

		static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		// Read from the file on the first use after a start, as the player does.
		static Dictionary<string, string> values { get { return loaded ?? Load(); } }

		/// <summary>Forgets the values in memory, as a new process starts without them.</summary>
		internal static void Forget () {
			loaded = null;
		}

		static Dictionary<string, string> Load () {
			loaded = new Dictionary<string, string>();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					int at = line.IndexOf('=');
					if (at > 0) {
						loaded[line.Substring(0, at)] = line.Substring(at + 1);
					}
				}
			}
			return loaded;
		}

		static void Save () {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(path, lines);
		}

		public static int GetInt (string key) {
			int value;
			string text;
			return values.TryGetValue(key, out text) && int.TryParse(text, out value) ? value : 0;
		}

		public static string GetString (string key) {
			string text;
			return values.TryGetValue(key, out text) ? text : "";
		}

		public static void SetInt (string key, int value) {
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetString (string key, string value) {
			values[key] = value;
			Save();
		}

		public static void DeleteAll () {
			values.Clear();
			Save();
		}
	}

	public static class Resources {
		public static Object Load (string path) {
			Object found;
			return Engine.resources.TryGetValue(path, out found) ? found : null;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public class UnityException : Exception {
	}

	public class HideInInspectorAttribute : Attribute {
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) {
		}
	}
}
