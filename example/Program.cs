using System;
using UnityEngine;
using UnityEngine.UI;

// Plays a flight level as a player would: the follow camera, normal speed, then a pulled right brake,
// printing each second what the vario shows and where the wing is.
FlightLevel level = new FlightLevel ();
Engine.Step ();
level.Gui.setFollowCam ();
level.Gui.setSlowMotion (1);
level.RightStick.Drag (new Vector2 (0, -60));
for (int frame = 1; frame <= 15 / Engine.FrameTime; frame++) {
	Engine.Step ();
	// The engine's trigger: the wing stays in the thermal while within 30 of its centre, seen from above.
	Vector3 wing = level.WingCenter.transform.position, thermal = level.Thermal.transform.position;
	if (Vector2.Distance (new Vector2 (wing.x, wing.z), new Vector2 (thermal.x, thermal.z)) < 30) {
		level.Thermal.SendMessage ("OnTriggerStay", level.WingCenter.GetComponent<Collider> ());
	}
	if (frame % (int)(1 / Engine.FrameTime) == 0) {
		string[] vario = level.VarioText.GetComponent<Text> ().text.Split ('\n');
		Console.WriteLine (frame * Engine.FrameTime + " s: climb " + vario[0] + " m/s, altitude " + vario[1] + " m, wing at " + wing);
	}
}
