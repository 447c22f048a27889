/*
 * Menu handlers that switch between four camera objects, set the player's slow-motion factor,
 * widen or lock the right joystick's X range, and load scenes. Start pauses the game. Every public
 * handler other than Pause sets Time.timeScale back to 1, so choosing any option is also what
 * starts play.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class GuiScript : MonoBehaviour {

	public GameObject FollowCam;
	public GameObject EgoCam;
	public GameObject ThirdPersonCam;
	public GameObject ThirdPersonCam2;
	public GameObject Joystick_R;
	private GameObject Player;
	private PlayerMainScript PlayerMainScript_Scr;

	// Use this for initialization
	void Start () {

		Player = GameObject.Find ("Player");
		PlayerMainScript_Scr = Player.GetComponent<PlayerMainScript> ();
		// Time.timeScale is global, so physics and time-scaled updates stay frozen until a handler
		// calls UnPause.
		Time.timeScale = 0;
		PlayerMainScript_Scr.TimeScale = 0;
	}

	void setAllCamerasInactive(){

		FollowCam.SetActive (false);
		EgoCam.SetActive (false);
		ThirdPersonCam.SetActive (false);
		ThirdPersonCam2.SetActive (false);



	}

	public void Pause(){

		Time.timeScale = 0f;

	}

	public void UnPause(){
		
		Time.timeScale = 1f;

	}

	public void setFollowCam(){

		setAllCamerasInactive ();
		FollowCam.SetActive (true);

		UnPause ();

	}


	public void setEgoCam(){

		setAllCamerasInactive ();
		EgoCam.SetActive (true);
		UnPause ();

	}

	public void setThirdPersonCam(){

		setAllCamerasInactive ();
		ThirdPersonCam.SetActive (true);
		UnPause ();

	}

	public void setThirdPersonCam2(){

		setAllCamerasInactive ();
		ThirdPersonCam2.SetActive (true);
		UnPause ();

	}

	public void setSlowMotion(float SlowMo){

		// Only the player's own TimeScale takes the slow-motion value; the global scale is set to
		// 1.
		PlayerMainScript_Scr.TimeScale = SlowMo;
		UnPause ();

	}

	public void setParamotorInput(){

		Joystick joystick_R = Joystick_R.GetComponent<Joystick>();
		joystick_R.MovementRangeX = 100;
		UnPause ();
	}

	public void resetParamotorInput(){
	
		Joystick joystick_R = Joystick_R.GetComponent<Joystick>();
		joystick_R.MovementRangeX = 0;
		UnPause ();
	
	}


	public void  ChangeToScene ( int sceneToChange  ){

		Application.LoadLevel(sceneToChange);
		// A scene load does not reset Time.timeScale, so without this call a paused game would
		// stay paused in the new scene.
		UnPause ();

	}

	public void  ChangeToScene ( string sceneToChange  ){

		Application.LoadLevel(sceneToChange);
		UnPause ();

	}
}
