// Replaces the Standard Assets' CrossPlatformInputManager: named axes held in memory.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {

	public static class CrossPlatformInputManager {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		/// <summary>
		/// The axis's current value, 0 for an axis never set.
		/// </summary>
		public static float GetAxis (string name) {
			float value;
			return axes.TryGetValue (name, out value) ? value : 0;
		}

		public static void SetAxis (string name, float value) { axes[name] = value; }
	}
}
