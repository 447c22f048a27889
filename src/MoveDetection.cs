/*
 * Moves this object onto Player every frame and, while Maneuver is None, copies only the player's
 * yaw, dropping pitch and roll.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class MoveDetection : MonoBehaviour {

	public Maneuver_enum Maneuver;
	public GameObject Player;

	void Start () {
	
	}
	
	void Update () {

		transform.position = Player.transform.position;	
		if (Maneuver == Maneuver_enum.None) {

			transform.rotation = Quaternion.AngleAxis (Player.transform.localEulerAngles.y, Vector3.up);

		}

	}
}
