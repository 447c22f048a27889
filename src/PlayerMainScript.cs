/*
 * Flies the paraglider by applying forces to four rigidbodies: the wing centre, the left wing, the
 * right wing and the pilot. The GliderType field selects a tuning set. InitializeGlidertypes
 * applies that set, and Start, ReInitialize and every ChangeGlider* method call it. Each
 * FixedUpdate, the DetectFallinto flag decides the path. While it is false, the player's brake
 * input, the forward force, the lift and the steering are applied, plus motor thrust for the
 * Paramotor type. Once it is true, only the crash or reserve physics from PlayerCrash run, until
 * the next re-initialisation resets the flag and the masses.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerMainScript : MonoBehaviour
{
	public GliderTypeEnum GliderType;

	public GameObject Pilot_GO;
	public GameObject Wing_Center_GO;
	public GameObject Wing_Left_GO;
	public GameObject Wing_Right_GO;
	public GameObject MainDetectorGO;
	public GameObject ParaMotor;
	public GameObject LiegeGurtzeug;
	public GameObject Smoke;
	public GameObject Vario_GO;

	/// <summary>
	/// This is the force scale for brake steering, and each glider type sets its own value.
	/// </summary>
	private float StearingIntensity;

	private DetectFallinto DetectFallintoScript;

	private Rigidbody Wing_Center_RigidBody;
	private Rigidbody Pilot_RigidBody;
	private Rigidbody Wing_Left_RigidBody;
	private Rigidbody Wing_Right_RigidBody;

	private VarioScript VarioScriptSC;

	private bool Reserve_Thrown;

	public float TimeScale = 1;
	public float Speed = 5000;

	/// <summary>
	/// This multiplier scales the phone-tilt weight shift: 1.0 gives full effect and the Normal
	/// type's 0.2 gives a fifth of it.
	/// </summary>
	private float WeightShiftIntensityDamp = 1;

	// Use this for initialization
	public void ReInitialize()
	{
		InitializeGlidertypes ();
	}

	public void ChangeGliderAcro()
	{
		GliderType = GliderTypeEnum.Acro;
		InitializeGlidertypes ();
	}

	public void ChangeGliderParamotor()
	{
		GliderType = GliderTypeEnum.Paramotor;
		InitializeGlidertypes ();
	}

	public void ChangeGliderNormal()
	{
		GliderType = GliderTypeEnum.Normal;
		InitializeGlidertypes ();
	}

	public void ChangeGliderXC()
	{
		GliderType = GliderTypeEnum.XC;
		InitializeGlidertypes ();
	}

	public void ChangeGliderFrestyle()
	{
		GliderType = GliderTypeEnum.Freestyle;
		InitializeGlidertypes ();
	}

	public void SetReservePhysics()
	{
		Reserve_Thrown = true;
	}




	void Start () 
	{
		Screen.SetResolution (1280, 720, true);
		Input.gyro.enabled = true;

		// The references cached here must exist before InitializeGlidertypes runs below. Calling a
		// ChangeGlider* method before Start would fail on these unset fields.
		DetectFallintoScript = MainDetectorGO.GetComponent<DetectFallinto> ();

		Wing_Center_RigidBody = Wing_Center_GO.GetComponent<Rigidbody> ();
		Pilot_RigidBody = Pilot_GO.GetComponent<Rigidbody> ();
		Wing_Left_RigidBody = Wing_Left_GO.GetComponent<Rigidbody> ();
		Wing_Right_RigidBody = Wing_Right_GO.GetComponent<Rigidbody> ();

		VarioScriptSC = Vario_GO.GetComponent<VarioScript> ();

		InitializeGlidertypes ();
	}


	/// <summary>
	/// Clears the reserve and crash flags and restores the masses and drag that PlayerCrash
	/// changes. It then applies the per-type tuning. Each of the five type blocks sets the same
	/// seven values, so no setting carries over when the type changes.
	/// </summary>
	private void InitializeGlidertypes()
	{
		Reserve_Thrown = false;
		DetectFallintoScript.FuckUp = false;

		Pilot_RigidBody.drag = 0;
		Pilot_RigidBody.mass = 1;
		Wing_Center_RigidBody.mass = 1;

		if (GliderType == GliderTypeEnum.Freestyle) {
			StearingIntensity = 1500;
			WeightShiftIntensityDamp = 1.0f;
			Wing_Center_RigidBody.drag = 10;
			ParaMotor.SetActive (false);
			LiegeGurtzeug.SetActive (false);
			Smoke.SetActive (true);
			VarioScriptSC.PlayVarioSound = false;
		}
		if (GliderType == GliderTypeEnum.Acro) {
			StearingIntensity = 2200;
			WeightShiftIntensityDamp = 1.0f;
			Wing_Center_RigidBody.drag = 10;
			ParaMotor.SetActive (false);
			LiegeGurtzeug.SetActive (false);
			Smoke.SetActive (true);
			VarioScriptSC.PlayVarioSound = false;
		}
		if (GliderType == GliderTypeEnum.Normal) {
			StearingIntensity = 500;
			WeightShiftIntensityDamp = 0.2f; 
			Wing_Center_RigidBody.drag = 12;
			ParaMotor.SetActive (false);
			LiegeGurtzeug.SetActive (false);
			Smoke.SetActive (false);
			VarioScriptSC.PlayVarioSound = true;
		}
		if (GliderType == GliderTypeEnum.XC) {
			StearingIntensity = 550;
			WeightShiftIntensityDamp = 0.3f;
			Wing_Center_RigidBody.drag = 10;
			ParaMotor.SetActive (false);
			LiegeGurtzeug.SetActive (true);
			Smoke.SetActive (false);
			VarioScriptSC.PlayVarioSound = true;
		}
		if (GliderType == GliderTypeEnum.Paramotor) {
			StearingIntensity = 700;
			WeightShiftIntensityDamp = 1.0f;
			Wing_Center_RigidBody.drag = 10;
			ParaMotor.SetActive (true);
			LiegeGurtzeug.SetActive (false);
			Smoke.SetActive (true);
			VarioScriptSC.PlayVarioSound = false;
		}
	}


	private void GetBrakeInput(out float left, out float right)
	{
		left = CrossPlatformInputManager.GetAxis ("Left_Brake");
		right = CrossPlatformInputManager.GetAxis ("Right_Brake");

		// Both axes are negated here. In PlayerStearing the input is cubed and negated again, so
		// the force along the wing's forward axis works out to axis³·StearingIntensity·deltaTime.
		left = left * -1;
		right = right * -1;
	}

	private void PlayerAuftriebskraft()
	{
		float Auftrieb = 90;

		// Lift acts along the wing's up axis and grows with the wing's speed. On top of that, a
		// constant 13 upward and 10 forward are added, and these two are not scaled by deltaTime.
		Wing_Center_RigidBody.AddForce (Wing_Center_RigidBody.transform.up * Auftrieb * Wing_Center_RigidBody.velocity.magnitude * Time.deltaTime + Vector3.up * 13 + Wing_Center_RigidBody.transform.forward * 10, ForceMode.Force);
	}

	private void PlayerForwardMovement()
	{
		float up_dot_wingUp = Vector3.Dot (Vector3.up, Wing_Center_RigidBody.transform.up);
		// The dot product is clamped to 0 or below, so the extra downward push applies only when
		// the wing's up axis points below the horizon. When the wing is fully inverted the dot is
		// -1, which gives 25 units of force downward.
		if (up_dot_wingUp > 0)
			up_dot_wingUp = 0;

		Wing_Center_RigidBody.AddForce (Wing_Center_RigidBody.transform.forward * Speed * Time.deltaTime + Vector3.up * up_dot_wingUp * 25, ForceMode.Force);
	}

	private void PlayerStearing(float left, float right)
	{
		// Cubing keeps the sign and damps small inputs. For example, 0.5 becomes 0.125, so a half
		// pull gives one eighth of full force.
		Wing_Left_RigidBody.AddForce (Wing_Left_RigidBody.transform.forward * left * left * left * StearingIntensity * Time.deltaTime * -1);
		Wing_Right_RigidBody.AddForce (Wing_Right_RigidBody.transform.forward * right * right * right * StearingIntensity * Time.deltaTime * -1);

		float WeightShiftInput = Input.acceleration.x;
		// The tilt is clamped to ±0.35 and then damped. With Normal's 0.2 the largest weight shift
		// is 0.07.
		WeightShiftInput = Mathf.Clamp(WeightShiftInput, -0.35f, 0.35f);
		WeightShiftInput = WeightShiftInput * WeightShiftIntensityDamp;

		Pilot_RigidBody.AddForce (Pilot_RigidBody.transform.right * WeightShiftInput * 20 * Time.deltaTime * -1, ForceMode.VelocityChange);
		Pilot_RigidBody.AddTorque (Pilot_RigidBody.transform.up * WeightShiftInput * 1000 * Time.deltaTime);
	}

	/// <summary>
	/// This runs on every physics step while the crash flag is set. Without a reserve, the wing
	/// becomes heavy (mass 20) with no drag and is spun by the torque, while the pilot is slowed by
	/// drag 16. With a reserve, the wing gets drag 10 and the pilot becomes the heavier body.
	/// </summary>
	private void PlayerCrash()
	{
		if (Reserve_Thrown == false) {
			Pilot_RigidBody.drag = 16;
			Pilot_RigidBody.mass = 1;
			Wing_Center_RigidBody.mass = 20;

			Wing_Center_RigidBody.drag = 0;
			Wing_Center_RigidBody.AddTorque (Vector3.up * 1000);
		} else {
			Wing_Center_RigidBody.drag = 10;
			Pilot_RigidBody.drag = 0;
			Pilot_RigidBody.mass = 2;
			Wing_Center_RigidBody.mass = 1;
		}
	}

	private void PlayerParaMotorPower()
	{
		float Power = CrossPlatformInputManager.GetAxis ("Power");
		Pilot_RigidBody.AddForce (Pilot_RigidBody.transform.forward * Power * 700 * Time.deltaTime * -1, ForceMode.Acceleration);
	}

	void FixedUpdate () 
	{
		// The time scale is re-applied every step, so changing the TimeScale field takes effect
		// immediately.
		Time.timeScale = TimeScale;

		if (DetectFallintoScript.FuckUp == false) 
		{
			float left, right;
			GetBrakeInput(out left, out right);

			PlayerForwardMovement();
			PlayerAuftriebskraft();
			PlayerStearing(left, right);

			if (GliderType == GliderTypeEnum.Paramotor)
			{
				PlayerParaMotorPower();
			}
		}
		else
		{
			PlayerCrash();
		}
	}

}
