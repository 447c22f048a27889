// Stand-in for the Unity engine: time, screen, input, saved preferences, level loading and quality
// settings, held in memory.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	/// <summary>
	/// No screen is here: a resolution asked for changes nothing.
	/// </summary>
	public static class Screen {
		public static void SetResolution (int width, int height, bool fullscreen) {
		}
	}

	public class Gyroscope {
		public bool enabled { get; set; }
	}

	public static class Input {
		public static Gyroscope gyro { get; } = new Gyroscope ();

		/// <summary>
		/// The phone's tilt in g, which the host sets.
		/// </summary>
		public static Vector3 acceleration { get; set; }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) { ints[key] = value; }

		public static void DeleteAll () { ints.Clear (); }
	}

	public class AsyncOperation {
		internal string level;

		public float progress { get; internal set; }
		public bool isDone { get { return progress >= 1; } }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// No scenes exist: the level asked for is recorded, by its index where no name is given.
		/// </summary>
		public static void LoadLevel (int index) { LoadLevel (index.ToString ()); }

		public static void LoadLevel (string name) {
			Debug.Log ("load level " + name);
			loadedLevelName = name;
		}

		/// <summary>
		/// The progress rises by a tenth a frame; at 1 the level counts as loaded.
		/// </summary>
		public static AsyncOperation LoadLevelAsync (string name) {
			AsyncOperation load = new AsyncOperation { level = name };
			Engine.Loads.Add (load);
			return load;
		}
	}

	public static class QualitySettings {
		static int level = 3;

		public static void SetQualityLevel (int index, bool applyExpensiveChanges) { level = index; }

		public static int GetQualityLevel () { return level; }
	}

	public static class RenderSettings {
		public static bool fog { get; set; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
