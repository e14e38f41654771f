// Stand-in for the Unity engine's services (not the engine): time, prefs kept in memory, input
// that a host sets, logging, scene loading from the scene list and resources shipped with the
// project.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {
		// The frame's seconds times timeScale, set by Engine.Frame.
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key) {
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static float GetFloat (string key) {
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : 0;
		}

		public static string GetString (string key) {
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }

		public static void DeleteAll () {
			values.Clear();
		}
	}

	public enum KeyCode { None, U, I }

	public static class Input {
		// Set by the host: the buttons and axes held, and the key pressed this frame.
		public static HashSet<string> buttons = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static KeyCode keyDown;

		public static float GetAxis (string axisName) {
			float v;
			axes.TryGetValue(axisName, out v);
			return v;
		}

		public static bool GetButton (string buttonName) {
			return buttons.Contains(buttonName);
		}

		public static bool GetKeyDown (KeyCode key) {
			return keyDown == key;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public static class GUI {
		public static string TextArea (Rect position, string text) {
			return text;
		}
	}

	public static class Application {
		public static string loadedLevelName {
			get { return Engine.loaded; }
		}

		// The loaded scene's index in build order.
		public static int loadedLevel {
			get { return Engine.scenes.IndexOf(Engine.loaded); }
		}

		public static void LoadLevel (int index) {
			Engine.Load(Engine.scenes[index]);
		}

		public static void LoadLevel (string name) {
			Engine.Load(name);
		}
	}

	public static class Resources {
		// The file Resources/path.* shipped with the project, as a sound named path; null when
		// there is none.
		public static Object Load (string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0) {
				return new AudioClip { name = path };
			}
			return null;
		}
	}

	public class SerializeField : Attribute {
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent (Type type) {
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Engine.Load(sceneName);
		}
	}
}
