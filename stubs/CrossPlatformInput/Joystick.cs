// Replaces the Standard Assets' touch Joystick: the host hands it a drag, and it sets its two axes.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {

	public class Joystick : MonoBehaviour {
		public int MovementRangeX = 0;
		const int MovementRangeY = 100;
		public string horizontalAxisName = "Horizontal";
		public string verticalAxisName = "Vertical";

		/// <summary>
		/// The finger's offset from the stick's centre in pixels, each part clamped to its range.
		/// </summary>
		public void Drag (Vector2 offset) {
			float x = MovementRangeX == 0 ? 0 : Mathf.Clamp (offset.x, -MovementRangeX, MovementRangeX) / MovementRangeX;
			CrossPlatformInputManager.SetAxis (horizontalAxisName, x);
			CrossPlatformInputManager.SetAxis (verticalAxisName, Mathf.Clamp (offset.y, -MovementRangeY, MovementRangeY) / MovementRangeY);
		}
	}
}
