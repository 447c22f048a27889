/*
 * Builds a flight level in code: it resets the engine, makes the bodies, colliders and script
 * objects, and hands each script the objects it reads through its public fields. Each referenced
 * object is made before it is assigned, so no script field is left unset. No behaviour's Start
 * runs here; the engine sends Start to every new behaviour on the next Engine.Step, then its frame
 * messages. The public fields let a host such as Program steer the flight and read what the
 * scripts show.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// A flight level's objects made in code and wired as the level holds them, in place of the engine's
/// scene. With no parenting, the vario and the camera follow the wing's centre, a body that flies.
/// </summary>
public class FlightLevel {
	public PlayerMainScript Player;
	public GameObject Pilot, WingCenter, WingLeft, WingRight, Fallinto1, Fallinto2, ParaMotor, Harness, Smoke;
	public GameObject FollowCam, EgoCam, ThirdPersonCam, ThirdPersonCam2, ReserveButton, Lines, VarioText, DebugText, Thermal;
	public DetectFallinto Detector;
	public DetectInfinity Infinity;
	public GuiScript Gui;
	public AnimationScript Animation;
	public Joystick RightStick;
	public SkinnedMeshRenderer Wing, Reserve;

	public FlightLevel () {
		// Must come first: each new GameObject adds itself to the engine's object list, which
		// NewLevel clears, so objects made earlier would drop out of the frame loop; any previous
		// level's objects and routines are dropped here too.
		Engine.NewLevel ();
		GameObject player = new GameObject ("Player");
		// Each body gets a Rigidbody with mass 1, gravity on and no drag, so the physics step
		// moves it from the first frame with a positive time step; the wing centre starts 8 above
		// the pilot and the tips 4 to each side, 1 below the centre.
		Pilot = Body ("Pilot", new Vector3 (0, 100, 0));
		WingCenter = Body ("Wing_Center", new Vector3 (0, 108, 0));
		WingLeft = Body ("Wing_Left", new Vector3 (-4, 107, 0));
		WingRight = Body ("Wing_Right", new Vector3 (4, 107, 0));

		GameObject detector = new GameObject ("MainDetector");
		Detector = detector.AddComponent<DetectFallinto> ();
		// Each gate is kept both on the detector and in the level's own field, so the host reaches
		// the same object the detector reads.
		Detector.Fallinto1 = Fallinto1 = Gate ("Fallinto1");
		Detector.Fallinto2 = Fallinto2 = Gate ("Fallinto2");
		Infinity = detector.AddComponent<DetectInfinity> ();
		Infinity.Top = Gate ("Top");
		Infinity.Front = Gate ("Front");
		Infinity.Bot = Gate ("Bot");
		Infinity.Back = Gate ("Back");

		VarioText = Label ("VarioText");
		GameObject vario = new GameObject ("Vario");
		VarioScript varioScript = vario.AddComponent<VarioScript> ();
		varioScript.Player = WingCenter;
		varioScript.VarioTextGO = VarioText;
		varioScript.Beep = new AudioClip { name = "beep" };

		Player = player.AddComponent<PlayerMainScript> ();
		Player.GliderType = GliderTypeEnum.Normal;
		Player.Pilot_GO = Pilot;
		Player.Wing_Center_GO = WingCenter;
		Player.Wing_Left_GO = WingLeft;
		Player.Wing_Right_GO = WingRight;
		Player.MainDetectorGO = detector;
		// These objects carry only their Transform; nothing here adds a component to them.
		Player.ParaMotor = ParaMotor = new GameObject ("ParaMotor");
		Player.LiegeGurtzeug = Harness = new GameObject ("LiegeGurtzeug");
		Player.Smoke = Smoke = new GameObject ("Smoke");
		Player.Vario_GO = vario;

		FollowCam = Cam ("FollowCam");
		CameraScript follow = FollowCam.AddComponent<CameraScript> ();
		follow.Cameramode = CameramodeEnum.FollowCam;
		follow.Player = WingCenter;
		EgoCam = Cam ("EgoCam");
		ThirdPersonCam = Cam ("ThirdPersonCam");
		ThirdPersonCam2 = Cam ("ThirdPersonCam2");
		RightStick = new GameObject ("Joystick_R").AddComponent<Joystick> ();
		// With MovementRangeX left at 0, a drag always sets "Power" to 0; the vertical part is
		// clamped to ±100 pixels, so Program's drag of (0, -60) sets "Right_Brake" to -0.6.
		RightStick.horizontalAxisName = "Power";
		RightStick.verticalAxisName = "Right_Brake";
		Gui = new GameObject ("GUI").AddComponent<GuiScript> ();
		Gui.FollowCam = FollowCam;
		Gui.EgoCam = EgoCam;
		Gui.ThirdPersonCam = ThirdPersonCam;
		Gui.ThirdPersonCam2 = ThirdPersonCam2;
		Gui.Joystick_R = RightStick.gameObject;

		GameObject glider = new GameObject ("Glider");
		Wing = glider.AddComponent<SkinnedMeshRenderer> ();
		GameObject reserve = new GameObject ("Reserve");
		Reserve = reserve.AddComponent<SkinnedMeshRenderer> ();
		Animation = new GameObject ("Animation").AddComponent<AnimationScript> ();
		Animation.MainDetectorGO = detector;
		Animation.GleitschirmMesh = glider;
		Animation.ReserveMesh = reserve;
		Animation.ReserveButton = ReserveButton = new GameObject ("ReserveButton");
		Animation.GleitschirmLeinen = Lines = new GameObject ("Leinen");
		DebugText = Label ("DebugText");

		Thermal = new GameObject ("Thermal");
		// No collisions are run, so Program sends OnTriggerStay itself when the wing is within 30
		// horizontally; the wing starts 60 away along z, so it must travel at least 30 before the
		// thermal gets a message.
		Thermal.transform.position = new Vector3 (0, 0, 60);
		ThermikScript thermal = Thermal.AddComponent<ThermikScript> ();
		thermal.ThermalStrength = 10;
		thermal.Wing_Center_GO = WingCenter;
	}

	static GameObject Body (string name, Vector3 position) {
		GameObject body = new GameObject (name);
		body.transform.position = position;
		body.AddComponent<Rigidbody> ();
		body.AddComponent<Collider> ();
		return body;
	}

	public static GameObject Gate (string name) {
		GameObject gate = new GameObject (name);
		// With a collider but no Rigidbody, the physics step skips the gate, so it stays where
		// made, at the origin.
		gate.AddComponent<Collider> ();
		return gate;
	}

	static GameObject Cam (string name) {
		GameObject cam = new GameObject (name);
		cam.AddComponent<Camera> ();
		return cam;
	}

	/// <summary>
	/// A UI text: the shown Text, and its TextManager relaying what the scripts write to input.
	/// </summary>
	public static GameObject Label (string name) {
		GameObject label = new GameObject (name);
		label.AddComponent<Text> ();
		// The input Text lives on its own object, such as VarioTextInput, so GetComponent<Text>()
		// on the label returns the label's own Text, the one Program reads.
		label.AddComponent<TextManager> ().input = new GameObject (name + "Input").AddComponent<Text> ();
		return label;
	}
}
