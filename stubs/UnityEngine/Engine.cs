// Stand-in for the Unity engine's player loop and scene loading (not the engine): the loaded
// scene's objects, the scene list in build order, and the one call a host makes to run a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static string loaded = "";
		// Build order, one scene name a line.
		public static List<string> scenes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "scenes.txt")).ToList();

		static double clock;
		static int frame;
		static List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int yielded;
		}

		// Destroys the objects of the scene before; the host then builds the named scene's objects.
		public static void Load (string sceneName) {
			foreach (GameObject o in objects.ToArray()) {
				Object.Destroy(o);
			}
			loaded = sceneName;
		}

		// One frame of the given seconds: Awake, Start, FixedUpdate, Update, coroutines, LateUpdate and OnGUI.
		public static void Frame (float seconds) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject o in objects) {
				all.AddRange(o.components.OfType<MonoBehaviour>());
			}
			foreach (MonoBehaviour b in all) {
				if (!b.woken && Runs(b)) {
					b.woken = true;
					Call(b, "Awake");
				}
			}
			foreach (MonoBehaviour b in all) {
				if (!b.started && Runs(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (string message in new[] { "FixedUpdate", "Update" }) {
				foreach (MonoBehaviour b in all) {
					if (Runs(b)) {
						Call(b, message);
					}
				}
			}
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed) {
					routines.Remove(r);
				}
				else if (r.yielded < frame && clock + 1e-6 >= r.due) {
					Step(r);
				}
			}
			foreach (string message in new[] { "LateUpdate", "OnGUI" }) {
				foreach (MonoBehaviour b in all) {
					if (Runs(b)) {
						Call(b, message);
					}
				}
			}
			Input.keyDown = KeyCode.None;
		}

		static bool Runs (MonoBehaviour b) {
			return b.enabled && b.gameObject.active && !b.destroyed;
		}

		internal static void Call (MonoBehaviour b, string methodName, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == args.Length) {
				try {
					m.Invoke(b, args);
				}
				catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		// Runs to the next yield: WaitForSeconds resumes after its scaled seconds, anything else on
		// the next frame.
		static void Step (Routine r) {
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = clock + (wait != null ? wait.seconds : 0);
			r.yielded = frame;
		}
	}
}
