/*
 * Drives the flight scripts through whole frames with Engine.Step and checks the physics, crash,
 * camera, manoeuvre, lift, vario and propeller results they leave. Most tests start from
 * Play.NewLevel or Play.Flying, which reset shared prefs, store balance, tilt and input axes.
 * Input axes and Input.acceleration are set before stepping, because the scripts read input during
 * the step. Trigger contacts are faked with Play.Touch, which sends the trigger message straight
 * to a component's object, so gates can be crossed in any order without moving anything. Expected
 * values are written as formulas over Engine.FrameTime, so they hold for whatever step length the
 * engine uses.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class FlightTests {

	[Fact]
	public void GliderFliesBrakesAndShiftsWeight () {
		// Flying has already stepped once and chosen the follow camera and speed 1, so every input
		// set below takes effect on the next Step.
		FlightLevel l = Play.Flying ();
		CrossPlatformInputManager.SetAxis ("Left_Brake", -0.5f);
		// A 150 downward drag on the right stick is expected to act as a full right brake: the
		// right wing gets the whole 500 below, while the half left brake gives only 0.5³ = 0.125
		// of it.
		l.RightStick.Drag (new Vector2 (0, -150));
		CrossPlatformInputManager.SetAxis ("Power", 1);
		// A sideways tilt of 1 is larger than the limit, so the asserts expect it clamped to 0.35
		// before damping.
		Input.acceleration = new Vector3 (1, 0, 0);
		Rigidbody wing = Play.Body (l.WingCenter), pilot = Play.Body (l.Pilot);
		wing.velocity = new Vector3 (0, 0, 10);
		Engine.Step ();
		// Push 5000 and 10 forward, lift 90 × airspeed and 13 up, against gravity and drag 12, one step.
		Assert.Equal ((10 + (100 + 10) * Engine.FrameTime) * 0.76f, wing.velocity.z, 4);
		// The vertical check uses the same 0.76 factor as the forward one, so drag is expected to
		// scale the whole velocity after one step of the upward forces and gravity 9.81.
		Assert.Equal ((18 + 13 - 9.81f) * Engine.FrameTime * 0.76f, wing.velocity.y, 4);
		// Normal steering 500 for one step: a full brake and a half one, cubed.
		Assert.Equal (-500 * Engine.FrameTime * Engine.FrameTime, Play.Body (l.WingRight).velocity.z, 5);
		// The left brake is -0.5 and (-0.5)³ = -0.125, so the left wing gets an eighth of the full
		// brake's pull.
		Assert.Equal (-0.125f * 500 * Engine.FrameTime * Engine.FrameTime, Play.Body (l.WingLeft).velocity.z, 5);
		// Tilt clamped to 0.35 and damped to 0.2 for the Normal wing.
		Assert.Equal (-0.35f * 0.2f * 20 * Engine.FrameTime, pilot.velocity.x, 4);
		Assert.True (pilot.transform.localEulerAngles.y > 0);
		// In Normal mode the pilot body gets no forward velocity; with Power still at 1, switching
		// to Paramotor below must make it negative.
		Assert.Equal (0, pilot.velocity.z);

		l.Player.ChangeGliderParamotor ();
		Engine.Step ();
		Assert.True (pilot.velocity.z < 0);
	}

	[Fact]
	public void GliderTypeSetsDragPartsAndClearsCrash () {
		FlightLevel l = Play.Flying ();
		VarioScript vario = l.Player.Vario_GO.GetComponent<VarioScript> ();
		// The crash flag is set by hand to check that changing the glider type clears it.
		l.Detector.FuckUp = true;
		// XC is expected to show the harness, turn the vario sound on, hide the motor and smoke,
		// and give the wing drag 10.
		l.Player.ChangeGliderXC ();
		Assert.False (l.Detector.FuckUp);
		Assert.True (l.Harness.activeSelf && vario.PlayVarioSound);
		Assert.False (l.ParaMotor.activeSelf || l.Smoke.activeSelf);
		Assert.Equal (10, Play.Body (l.WingCenter).drag);
		// XC steers with 550 and damps tilt to 0.3.
		CrossPlatformInputManager.SetAxis ("Left_Brake", -1);
		Input.acceleration = new Vector3 (1, 0, 0);
		Engine.Step ();
		// A full left brake cubed is still -1, so the left wing gets the whole 550.
		Assert.Equal (-550 * Engine.FrameTime * Engine.FrameTime, Play.Body (l.WingLeft).velocity.z, 5);
		// Tilt 1 is clamped to 0.35, then damped by XC's 0.3 and scaled by the same 20 the Normal
		// test uses.
		Assert.Equal (-0.35f * 0.3f * 20 * Engine.FrameTime, Play.Body (l.Pilot).velocity.x, 5);
		// Normal restores drag 12 and hides the harness; Paramotor shows the motor and smoke and
		// silences the vario.
		l.Player.ChangeGliderNormal ();
		Assert.Equal (12, Play.Body (l.WingCenter).drag);
		Assert.False (l.Harness.activeSelf);
		l.Player.ChangeGliderParamotor ();
		Assert.True (l.ParaMotor.activeSelf && l.Smoke.activeSelf);
		Assert.False (vario.PlayVarioSound);
		// Frestyle and then Acro must both leave the motor hidden and the vario quiet, and the
		// final type is the one set last.
		l.Player.ChangeGliderFrestyle ();
		l.Player.ChangeGliderAcro ();
		Assert.False (l.ParaMotor.activeSelf || vario.PlayVarioSound);
		Assert.Equal (GliderTypeEnum.Acro, l.Player.GliderType);
	}

	[Fact]
	public void CollapseAfterMaxTimeCrashesUntilReserveAndRecovery () {
		FlightLevel l = Play.Flying ();
		Rigidbody wing = Play.Body (l.WingCenter), pilot = Play.Body (l.Pilot);
		// Staying with no entry into Fallinto1, or with one older than MaxTime + 1, is no collapse.
		Engine.Step (80);
		Play.Touch (l.Detector, l.Fallinto2, "OnTriggerStay");
		Play.Touch (l.Detector, l.Fallinto1);
		// A stay 130 steps after the entry falls outside the window, so it is ignored as well.
		Engine.Step (130);
		Play.Touch (l.Detector, l.Fallinto2, "OnTriggerStay");
		Assert.False (l.Detector.FuckUp);
		// A fresh entry restarts the timer: after 70 steps of staying there is still no collapse,
		// but 10 steps later there is, so the window ends between 70 and 80 steps.
		Play.Touch (l.Detector, l.Fallinto1);
		for (int i = 0; i < 70; i++) {
			Engine.Step ();
			Play.Touch (l.Detector, l.Fallinto2, "OnTriggerStay");
		}
		Assert.False (l.Detector.FuckUp);
		Engine.Step (10);
		Play.Touch (l.Detector, l.Fallinto2, "OnTriggerStay");
		Assert.True (l.Detector.FuckUp);

		// After five steps the collapse is expected to leave the wing at mass 20, the pilot at
		// drag 16 and shape 4 at 10, with the lines hidden and the reserve button shown.
		Engine.Step (5);
		Assert.Equal (20, wing.mass);
		Assert.Equal (16, pilot.drag);
		Assert.Equal (10, l.Wing.GetBlendShapeWeight (4));
		Assert.False (l.Lines.activeSelf);
		Assert.True (l.ReserveButton.activeSelf);

		// Reserve physics and its animation are both started, so three steps later the pilot has
		// mass 2 and reserve shape 0 has opened to 97.
		l.Player.SetReservePhysics ();
		l.Animation.AnimateReserve ();
		Engine.Step (3);
		Assert.Equal (2, pilot.mass);
		Assert.True (l.Reserve.gameObject.activeSelf);
		Assert.Equal (97, l.Reserve.GetBlendShapeWeight (0));

		// ReInitialize is expected to undo the collapse: wing mass 1, shape 4 cleared, lines
		// shown, and reserve button and reserve hidden.
		l.Player.ReInitialize ();
		Engine.Step ();
		Assert.Equal (1, wing.mass);
		Assert.Equal (0, l.Wing.GetBlendShapeWeight (4));
		Assert.True (l.Lines.activeSelf);
		Assert.False (l.ReserveButton.activeSelf || l.Reserve.gameObject.activeSelf);
	}

	[Fact]
	public void MenuPicksOneCameraPausesSlowsAndOpensTheStick () {
		// Without Play.Flying nothing has been chosen in the menu, and after one step the time
		// scale is 0, so the level waits paused.
		Play.NewLevel ();
		FlightLevel l = new FlightLevel ();
		Engine.Step ();
		Assert.Equal (0, Time.timeScale);
		// Two camera choices in a row leave only the last one active.
		l.Gui.setThirdPersonCam2 ();
		l.Gui.setEgoCam ();
		Assert.Equal (new[] { false, true, false, false }, new[] { l.FollowCam, l.EgoCam, l.ThirdPersonCam, l.ThirdPersonCam2 }.Select (c => c.activeSelf));
		// Slow motion 0.5 is expected to show as a deltaTime of 0.01 after two steps.
		l.Gui.setSlowMotion (0.5f);
		Engine.Step (2);
		Assert.Equal (0.01f, Time.deltaTime, 5);
		l.Gui.Pause ();
		// While paused, a step must not move the wing.
		Vector3 wing = l.WingCenter.transform.position;
		Engine.Step ();
		Assert.Equal (wing, l.WingCenter.transform.position);
		l.Gui.UnPause ();
		Assert.Equal (1, Time.timeScale);

		// A sideways drag feeds Power only between setParamotorInput and resetParamotorInput; a 50
		// drag then gives 0.5.
		l.RightStick.Drag (new Vector2 (50, 0));
		Assert.Equal (0, CrossPlatformInputManager.GetAxis ("Power"));
		l.Gui.setParamotorInput ();
		l.RightStick.Drag (new Vector2 (50, 0));
		Assert.Equal (0.5f, CrossPlatformInputManager.GetAxis ("Power"));
		l.Gui.resetParamotorInput ();
		l.RightStick.Drag (new Vector2 (50, 0));
		Assert.Equal (0, CrossPlatformInputManager.GetAxis ("Power"));
		l.Gui.ChangeToScene ("Main_Menue");
		Assert.Equal ("Main_Menue", Application.loadedLevelName);
	}

	[Fact]
	public void CamerasFollowOrbitTrailAndTurn () {
		Play.NewLevel ();
		GameObject target = Play.At ("Target", 0, 50, 0);
		target.transform.rotation = Quaternion.Euler (0, 90, 0);
		CameraScript follow = Play.Add<CameraScript> ("Follow"), third = Play.Add<CameraScript> ("Third"), ego = Play.Add<CameraScript> ("Ego");
		follow.Player = third.Player = ego.Player = target;
		third.Cameramode = CameramodeEnum.ThirdPersonCam;
		ego.Cameramode = CameramodeEnum.Egocam;
		// Ego starts inactive, so the zoom phase checks only the follow and third-person cameras.
		ego.gameObject.SetActive (false);
		// TouchY zooms out past the orbit's 100 limit.
		CrossPlatformInputManager.SetAxis ("TouchY", 1000);
		// 1000 steps of TouchY drive the zoom past its limit, so the follow camera settles 100
		// behind the target, which faces +x, and 10 above it; the third-person camera stays 8
		// behind and 5 above.
		Engine.Step (1000);
		Assert.Equal (-100, follow.transform.position.x, 1);
		Assert.Equal (60, follow.transform.position.y, 1);
		Assert.Equal (-8, third.transform.position.x, 3);
		Assert.Equal (55, third.transform.position.y, 3);

		CrossPlatformInputManager.SetAxis ("TouchY", 0);
		// TouchX turns the ego camera in yaw only, so its pitch stays 0.
		CrossPlatformInputManager.SetAxis ("TouchX", 1);
		ego.gameObject.SetActive (true);
		Engine.Step (3);
		Assert.True (ego.transform.localEulerAngles.y > 0);
		Assert.Equal (0, ego.transform.localEulerAngles.x, 3);
	}

	[Fact]
	public void NearCameraCopiesTheActiveCameraAndHidesWithoutOne () {
		Play.NewLevel ();
		Camera a = Play.Add<Camera> ("A"), b = Play.Add<Camera> ("B"), near = Play.Add<Camera> ("Near");
		CameraZFightScript zfight = Play.Add<CameraZFightScript> ("ZFight");
		zfight.Cameras = new[] { a, b };
		zfight.NearCam = near;
		// With A inactive, B is the camera the near camera copies its field of view and position
		// from; once B is inactive too, the near camera is switched off.
		a.gameObject.SetActive (false);
		b.fieldOfView = 40;
		b.transform.position = new Vector3 (1, 2, 3);
		Engine.Step ();
		Assert.Equal (40, near.fieldOfView);
		Assert.Equal (b.transform.position, near.transform.position);
		b.gameObject.SetActive (false);
		Engine.Step ();
		Assert.False (near.gameObject.activeSelf);
	}

	[Fact]
	public void WingShapesFollowBrakesAndInfinity () {
		Play.NewLevel ();
		FlightLevel l = new FlightLevel ();
		// A half left brake and a full right brake are expected as weights 50 and 100 on shapes 0
		// and 1.
		CrossPlatformInputManager.SetAxis ("Left_Brake", -0.5f);
		CrossPlatformInputManager.SetAxis ("Right_Brake", -1);
		Engine.Step ();
		// Crossing Top, Front and Bot is expected to set shape 2 to 6 after three steps; touching
		// Top again makes it -2 after one more step.
		foreach (GameObject gate in new[] { l.Infinity.Top, l.Infinity.Front, l.Infinity.Bot }) {
			Play.Touch (l.Infinity, gate);
		}
		Engine.Step (3);
		Assert.Equal (50, l.Wing.GetBlendShapeWeight (0));
		Assert.Equal (100, l.Wing.GetBlendShapeWeight (1));
		Assert.Equal (6, l.Wing.GetBlendShapeWeight (2));
		Play.Touch (l.Infinity, l.Infinity.Top);
		Engine.Step ();
		Assert.Equal (-2, l.Wing.GetBlendShapeWeight (2));
	}

	/// <summary>
	/// The gates can all sit at the origin because Play.Touch never checks positions; Rechts is the
	/// direction that goes with the right brake in the count tests.
	/// </summary>
	static DetectHeli Heli () {
		DetectHeli heli = Play.Add<DetectHeli> ("HeliDetector");
		heli.Heli1 = Play.At ("Heli1", 0, 0, 0);
		heli.Heli2 = Play.At ("Heli2", 0, 0, 0);
		heli.Heli3 = Play.At ("Heli3", 0, 0, 0);
		heli.Heli4 = Play.At ("Heli4", 0, 0, 0);
		heli.Dir = Direction.Rechts;
		return heli;
	}

	/// <summary>
	/// Sends one trigger entry per gate, in the order given.
	/// </summary>
	static void Cross (DetectHeli heli, params GameObject[] gates) {
		foreach (GameObject gate in gates) {
			Play.Touch (heli, gate);
		}
	}

	[Fact]
	public void AcroManoeuvresAreCountedAndMarked () {
		Play.NewLevel ();
		FlightLevel l = new FlightLevel ();
		DetectHeli heli = Heli ();
		DetectSat sat = Play.Add<DetectSat> ("SatDetector");
		GameObject[] s = { Play.At ("Sat1", 0, 0, 0), Play.At ("Sat2", 0, 0, 0), Play.At ("Sat3", 0, 0, 0), Play.At ("Sat4", 0, 0, 0) };
		sat.Sat1 = s[0]; sat.Sat2 = s[1]; sat.Sat3 = s[2]; sat.Sat4 = s[3];
		MoveDetection move = Play.Add<MoveDetection> ("MoveDetection");
		move.Player = l.Pilot;
		// MoveDetection copies only the pilot's yaw of 30, not its pitch of 10.
		l.Pilot.transform.rotation = Quaternion.Euler (10, 30, 0);
		Engine.Step ();
		Assert.Equal (30, move.transform.localEulerAngles.y, 3);
		Assert.Equal (0, move.transform.localEulerAngles.x, 3);

		CrossPlatformInputManager.SetAxis ("Right_Brake", -1);
		// Gates 1 to 4 in order with a full right brake count one Heli, and the debug text shows
		// it after two steps.
		Cross (heli, heli.Heli1, heli.Heli2, heli.Heli3, heli.Heli4);
		Engine.Step (2);
		Assert.Equal (1, heli.HeliCount);
		Assert.Equal ("Heli R : 1", Play.Shown (l.DebugText));

		CrossPlatformInputManager.SetAxis ("Right_Brake", 0);
		CrossPlatformInputManager.SetAxis ("Left_Brake", -1);
		// The Sat gates are crossed from 4 down to 1 with a full left brake, and each detector
		// counts one manoeuvre.
		for (int i = 3; i >= 0; i--) {
			Play.Touch (sat, s[i]);
		}
		foreach (GameObject gate in new[] { l.Infinity.Top, l.Infinity.Front, l.Infinity.Bot, l.Infinity.Back }) {
			Play.Touch (l.Infinity, gate);
		}
		Assert.Equal (1, sat.SatCount);
		Assert.Equal (1, l.Infinity.InfinityCount);

		// Once Maneuver is Heli, the detector is expected to hold its yaw at 30 while the pilot
		// turns to 80, but still follow the pilot's position.
		move.Maneuver = Maneuver_enum.Heli;
		l.Pilot.transform.rotation = Quaternion.Euler (0, 80, 0);
		l.Pilot.transform.position = new Vector3 (1, 2, 3);
		Engine.Step ();
		Assert.Equal (30, move.transform.localEulerAngles.y, 3);
		Assert.Equal (l.Pilot.transform.position, move.transform.position);
	}

	[Fact]
	public void AcroGatesOutOfOrderWeakBrakeOrLateCountNothing () {
		FlightLevel l = Play.Flying ();
		DetectHeli heli = Heli ();
		Engine.Step ();
		CrossPlatformInputManager.SetAxis ("Right_Brake", -1);
		// Gate 4 before gate 3 breaks the order, and the 3, 4 that follow do not complete a fresh
		// run from gate 1.
		Cross (heli, heli.Heli1, heli.Heli2, heli.Heli4, heli.Heli3, heli.Heli4);
		Assert.Equal (0, heli.HeliCount);
		heli.Dir = Direction.Links;
		// With the right brake held, Links counts nothing, so the direction must match the braking
		// side.
		Cross (heli, heli.Heli1, heli.Heli2, heli.Heli3, heli.Heli4);
		Assert.Equal (0, heli.HeliCount);
		heli.Dir = Direction.Rechts;
		// A brake of -0.6 is too weak for a Heli.
		CrossPlatformInputManager.SetAxis ("Right_Brake", -0.6f);
		Cross (heli, heli.Heli1, heli.Heli2, heli.Heli3, heli.Heli4);
		Assert.Equal (0, heli.HeliCount);

		CrossPlatformInputManager.SetAxis ("Right_Brake", -1);
		// Gates 1 to 3 followed by a 126-step wait before gate 4 is too slow and counts nothing; a
		// quick run then counts one, and 126 more steps take the count back to 0.
		Cross (heli, heli.Heli1, heli.Heli2, heli.Heli3);
		Engine.Step (126);
		Cross (heli, heli.Heli4);
		Assert.Equal (0, heli.HeliCount);
		Cross (heli, heli.Heli1, heli.Heli2, heli.Heli3, heli.Heli4);
		Assert.Equal (1, heli.HeliCount);
		Engine.Step (126);
		Assert.Equal (0, heli.HeliCount);

		// Bot before Front is out of order, so no infinity is counted.
		foreach (GameObject gate in new[] { l.Infinity.Top, l.Infinity.Bot, l.Infinity.Front, l.Infinity.Back }) {
			Play.Touch (l.Infinity, gate);
		}
		Assert.Equal (0, l.Infinity.InfinityCount);
	}

	[Fact]
	public void LiftWindAndThermalsPushTheWing () {
		Play.NewLevel ();
		Rigidbody body = Play.Floating ("Wing", 20, 0, 0);
		GameObject wing = body.gameObject;
		ThermikScript thermal = Play.At ("Thermal", 0, 500, 0).AddComponent<ThermikScript> (), ridge = Play.Add<ThermikScript> ("Ridge");
		thermal.ThermalStrength = 2;
		ridge.IsRidge = true;
		ridge.ThermalStrength = 3;
		WindScript wind = Play.Add<WindScript> ("Wind");
		wind.WindSpeed = 2;
		wind.WindDirection = 90;
		// All three scripts point at the same body, so their pushes add up on a single velocity.
		thermal.Wing_Center_GO = ridge.Wing_Center_GO = wind.Wing_Center_GO = wing;
		Engine.Step ();
		// The stays come after a first step and take effect in the second, while the wind acts in
		// both steps.
		Play.Touch (thermal, wing, "OnTriggerStay");
		Play.Touch (ridge, wing, "OnTriggerStay");
		Engine.Step ();
		// Thermal 2 - 0.05 × 20 plus ridge 3, for one step; wind 3 × 2 sideways, for two.
		Assert.Equal (4 * Engine.FrameTime, body.velocity.y, 4);
		// Wind direction 90 pushes along -x, and nothing is expected along z.
		Assert.Equal (-6 * 2 * Engine.FrameTime, body.velocity.x, 4);
		Assert.Equal (0, body.velocity.z, 4);
	}

	/// <summary>
	/// Sets a fixed climb, runs 50 steps with the console captured, and counts "sound beep"; Split
	/// gives one more piece than there are matches.
	/// </summary>
	static int Beeps (Rigidbody body, float climb) {
		body.velocity = new Vector3 (0, climb, 0);
		return Play.Output (() => Engine.Step (50)).Split ("sound beep").Length - 1;
	}

	[Fact]
	public void VarioShowsClimbAndAltitudeAndBeepsOnlyClimbing () {
		Play.NewLevel ();
		Rigidbody body = Play.Floating ("Wing", 0, 100, 0);
		GameObject text = FlightLevel.Label ("VarioText");
		VarioScript vario = Play.Add<VarioScript> ("Vario");
		vario.Player = body.gameObject;
		vario.VarioTextGO = text;
		vario.Beep = new AudioClip { name = "beep" };
		// The text shows the climb to one decimal and the altitude; 100 + 2, then + 6 - 2 = 106,
		// so each 50-step run adds exactly the climb rate to the altitude.
		int slow = Beeps (body, 2);
		Assert.Equal ("2.0\n102", Play.Shown (text));
		Assert.True (Beeps (body, 6) > slow);
		// Sinking gives no beeps, and with PlayVarioSound off climbing is silent too.
		Assert.Equal (0, Beeps (body, -2));
		Assert.Equal ("-2.0\n106", Play.Shown (text));
		vario.PlayVarioSound = false;
		Assert.Equal (0, Beeps (body, 2));
	}

	[Fact]
	public void PropellerSpinsAndPitchesWithPower () {
		Play.NewLevel ();
		AudioSource sound = Play.Add<AudioSource> ("Propeller");
		PropellerSpin spin = sound.gameObject.AddComponent<PropellerSpin> ();
		CrossPlatformInputManager.SetAxis ("Power", 1);
		Engine.Step ();
		// Full power gives pitch 2.5 and 2100 degrees of spin in one step, checked modulo 360;
		// zero power brings the pitch back to 1.
		Assert.Equal (2.5f, sound.pitch);
		Assert.Equal (2100 % 360, spin.transform.localEulerAngles.y, 2);
		CrossPlatformInputManager.SetAxis ("Power", 0);
		Engine.Step ();
		Assert.Equal (1, sound.pitch);
	}
}
