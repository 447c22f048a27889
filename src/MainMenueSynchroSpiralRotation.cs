/*
 * Spins this object about its local up axis at -speed degrees per second.
 */
using UnityEngine;

public class MainMenueSynchroSpiralRotation : MonoBehaviour {


	public float speed = 50;	
	void Update () {
		transform.Rotate (Vector3.up * -speed * Time.deltaTime);
	}
}
