/*
 * Spins the propeller by a set amount each frame and raises its sound pitch with the Power axis.
 * For example, at Power 1 the propeller turns 2100 degrees per frame and the pitch is 2.5.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PropellerSpin : MonoBehaviour 
{
	private float Power;
	private AudioSource PropellerSound;
	public float PropSpeed = 100;
	private float IDLEPitch = 1;

	// Use this for initialization
	void Start () 
	{
		PropellerSound = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		Power = CrossPlatformInputManager.GetAxis ("Power");

		transform.Rotate (Vector3.up * (PropSpeed + 2000 * Power));

		PropellerSound.pitch = IDLEPitch + Mathf.Abs(Power * 1.5f);
	}
}
