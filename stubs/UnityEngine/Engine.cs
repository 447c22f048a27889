// Stand-in for the Unity engine: the frame loop that the host calls, doing the engine's part for the
// behaviours of a level made in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static readonly List<AsyncOperation> Loads = new List<AsyncOperation> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<(Type, string), MethodInfo[]> messages = new Dictionary<(Type, string), MethodInfo[]> ();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
		}

		/// <summary>
		/// Begins a new level: every object is forgotten and Time starts again.
		/// </summary>
		public static void NewLevel () {
			Objects.Clear ();
			Loads.Clear ();
			routines.Clear ();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
		}

		/// <summary>
		/// Runs frames of 0.02 s times Time.timeScale of game time each.
		/// </summary>
		public static void Step (int frames = 1) {
			for (int i = 0; i < frames; i++) {
				Frame ();
			}
		}

		static void Frame () {
			foreach (AsyncOperation load in Loads.ToArray ()) {
				load.progress = Math.Min (1, load.progress + 0.1f);
				if (load.isDone) {
					// Objects of the old level stay, unlike a Unity level load.
					Application.loadedLevelName = load.level;
					Loads.Remove (load);
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours (false)) {
				behaviour.started = true;
				IEnumerator steps = Send (behaviour, "Start", null) as IEnumerator;
				if (steps != null) {
					Resume (new Routine { owner = behaviour, steps = steps });
				}
			}
			float dt = FrameTime * Time.timeScale;
			Time.deltaTime = dt;
			Time.time += dt;
			if (dt > 0) {
				// Unity runs FixedUpdate at a fixed step as often as scaled time needs; here it
				// runs once per frame with the scaled time, and never while timeScale is 0.
				Call ("FixedUpdate");
				foreach (GameObject o in Objects.ToArray ()) {
					Rigidbody body = o.GetComponent<Rigidbody> ();
					if (o.activeSelf && body != null) {
						body.Step (dt);
					}
				}
			}
			Call ("Update");
			foreach (Routine routine in routines.ToArray ()) {
				// An inactive object's routine waits and resumes once the object is active again;
				// Unity stops it on deactivation.
				if (routine.owner.gameObject.activeSelf && Time.time >= routine.resumeAt) {
					routines.Remove (routine);
					Resume (routine);
				}
			}
			Call ("LateUpdate");
		}

		static void Resume (Routine routine) {
			if (routine.steps.MoveNext ()) {
				WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
				routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
				routines.Add (routine);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours (bool started) {
			return Objects.Where (o => o.activeSelf).SelectMany (o => o.Components.OfType<MonoBehaviour> ())
				.Where (b => b.started == started).ToArray ();
		}

		static void Call (string message) {
			foreach (MonoBehaviour behaviour in Behaviours (true)) {
				if (behaviour.gameObject.activeSelf) {
					Send (behaviour, message, null);
				}
			}
		}

		/// <summary>
		/// Calls a message by name whatever its access, with the value where it takes one.
		/// </summary>
		internal static object Send (MonoBehaviour behaviour, string message, object value) {
			Type type = behaviour.GetType ();
			MethodInfo[] found;
			if (!messages.TryGetValue ((type, message), out found)) {
				found = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where (m => m.Name == message && m.GetParameters ().Length <= 1).ToArray ();
				messages[(type, message)] = found;
			}
			foreach (MethodInfo method in found) {
				if (method.GetParameters ().Length == 0) {
					return method.Invoke (behaviour, null);
				}
				if (method.GetParameters ()[0].ParameterType.IsInstanceOfType (value)) {
					return method.Invoke (behaviour, new[] { value });
				}
			}
			return null;
		}
	}
}
