using UnityEngine;
using System.Collections;

public class SplashScreenDelay : MonoBehaviour {
	public float delayTime = 3;
	/// <summary>
	/// Start runs as a coroutine: it waits delayTime seconds and then loads the "Main_Menue" scene.
	/// </summary>
	IEnumerator Start()
	{
		yield return new WaitForSeconds(delayTime);
		Application.LoadLevel ("Main_Menue");
	}
}
