using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;

public class DetectMisty : MonoBehaviour {

	private Quaternion qInitial;
	private float left;
	private float right;
	private bool initialized_R;
	private bool initialized_L;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		left = CrossPlatformInputManager.GetAxis ("Left_Brake") * -1;
		right = CrossPlatformInputManager.GetAxis ("Right_Brake") * -1;

		//rechts mistyflip initialisieren
		if (!initialized_R && right > 0.8 && left <0.3) {  
			qInitial = transform.rotation;
			// Never cleared, so this capture happens only once per instance.
			initialized_R = true;

		} 
			if (initialized_R) {


			}
		}
}
