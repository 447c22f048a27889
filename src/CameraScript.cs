/*
 * Moves and turns the camera it sits on around Player each physics step, in the style chosen by
 * Cameramode. The follow style orbits and zooms from touch input with smoothing. The third-person
 * style is fixed to the player's own axes. The ego style only turns the camera in place, using
 * damped touch input.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CameraScript : MonoBehaviour {
	public CameramodeEnum Cameramode;
	public GameObject Player;

	/// <summary>
	/// Horizontal orbit direction; the camera aims for Player minus this vector times
	/// ZoomFaktor_Follow.
	/// </summary>
	private Vector3 RotateV3_Follow = Vector3.right;
	private Vector3 VelocityCam = Vector3.zero;
	private float ZoomFaktor_Follow=25;
	private float lookSmoothDamp = 0.4f;
	private float xRotation;
	private float yRotation;
	private float currentXrotation;
	private float currentYrotation;
	/// <summary>
	/// SmoothDamp velocities for the ego turn; they must persist between steps or the damping would
	/// restart on every call.
	/// </summary>
	private float xRotationV;
	private float yRotationV;

	void Start () {		
	}

	void FollowCamMovement(){


		float smoothtime = 1;

		//CameraMovement vom handy um die Figur herum
		RotateV3_Follow = Quaternion.AngleAxis (CrossPlatformInputManager.GetAxis("TouchX"),Vector3.up) * RotateV3_Follow;
		ZoomFaktor_Follow = ZoomFaktor_Follow+CrossPlatformInputManager.GetAxis("TouchY");
		ZoomFaktor_Follow = Mathf.Clamp (ZoomFaktor_Follow, 10, 100);
		// With the starting Vector3.right and zoom 25, this puts the target 25 units on the
		// player's -x side and 10 units up.
		Vector3 MoveV3 = (Player.transform.position -(RotateV3_Follow*ZoomFaktor_Follow)) + (Vector3.up * 10);
		transform.position = Vector3.SmoothDamp (transform.position, MoveV3,ref VelocityCam, smoothtime);

		//Sieht immer zur Figur
		Quaternion lookatQ =Quaternion.LookRotation (Player.transform.position - transform.position);
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so each step turns a small
		// fraction of the way toward the player.
		transform.rotation = Quaternion.Slerp (transform.rotation, lookatQ, Time.deltaTime*smoothtime);


	}


	void ThirdPersonCamMovement(){


		//Kamera Position
		transform.position = Player.transform.position - Player.transform.forward * 8 + Player.transform.up*5;

		//Kamera Rotation
		transform.LookAt(Player.transform.position- Player.transform.forward * 3+ Player.transform.up*4,Vector3.up);

	}


	void EgoCamMovement(){

		float xRotationSpeed = 2;
		float yRotationSpeed = -2;

		xRotation = CrossPlatformInputManager.GetAxis ("TouchX") * xRotationSpeed;
		yRotation = CrossPlatformInputManager.GetAxis ("TouchY") * yRotationSpeed;


		currentXrotation = Mathf.SmoothDamp (currentXrotation, xRotation, ref xRotationV, lookSmoothDamp);
		currentYrotation = Mathf.SmoothDamp (currentYrotation, yRotation, ref yRotationV, lookSmoothDamp);

		// Pitch turns about the camera's own right axis, while yaw turns about the player's up
		// axis rather than the camera's.
		transform.RotateAround (transform.position, transform.right, currentYrotation);
		transform.RotateAround (transform.position, Player.transform.up, currentXrotation);


	}


	void FixedUpdate(){

		if(Cameramode == CameramodeEnum.FollowCam){
			FollowCamMovement ();
		}

		if(Cameramode == CameramodeEnum.ThirdPersonCam){
			ThirdPersonCamMovement ();
		}

		if(Cameramode == CameramodeEnum.Egocam){
			EgoCamMovement ();
		}


	}
	}
