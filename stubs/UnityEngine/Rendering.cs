// Stand-in for the Unity engine: renderers, materials, textures, cameras and sound. Nothing is drawn
// or played; what a script sets is kept for others to read.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		Material own;

		/// <summary>
		/// This renderer's own material, made on first use.
		/// </summary>
		public Material material { get { return own ?? (own = new Material ()); } }
	}

	public class SkinnedMeshRenderer : Renderer {
		readonly Dictionary<int, float> weights = new Dictionary<int, float> ();

		public void SetBlendShapeWeight (int index, float value) { weights[index] = value; }

		public float GetBlendShapeWeight (int index) {
			float value;
			return weights.TryGetValue (index, out value) ? value : 0;
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public float pitch = 1;

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine ("sound " + (clip == null ? "(none)" : clip.name) + " at " + position);
		}
	}
}
