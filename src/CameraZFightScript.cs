/*
 * Each frame copies the field of view, position and rotation of an active camera in Cameras onto
 * NearCam, and switches NearCam off when none is active.
 */
using UnityEngine;

public class CameraZFightScript : MonoBehaviour {

	public Camera[] Cameras;
	public Camera NearCam;
	bool foundActiveCam;

	void Update(){
		foundActiveCam = false;
		for (int i = 0; i < Cameras.Length; i++) {

			// Later active entries overwrite earlier ones, so the last active camera in the array
			// wins.
			if (Cameras [i].gameObject.activeInHierarchy) {
				foundActiveCam = true;

				NearCam.gameObject.SetActive (true);
				NearCam.fieldOfView = Cameras [i].fieldOfView;
				NearCam.transform.position = Cameras[i].transform.position;
				NearCam.transform.rotation = Cameras[i].transform.rotation;

			} 

		}
		if(!foundActiveCam){
			NearCam.gameObject.SetActive (false);
		}
	}
}
