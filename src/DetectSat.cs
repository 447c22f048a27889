/*
 * Counts passes through Sat1 to Sat4 in order while the right brake is pulled past 0.6, or Sat4 to
 * Sat1 while the left brake is, and remembers which way the last pass went. Out-of-order entries,
 * and the 2.5-second limit after the first volume, reset the flags, the count and the direction
 * alike. A positive count is shown on DebugText, labelled L or R.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class DetectSat : MonoBehaviour {

	public int SatCount;
	public GameObject Sat1;
	public GameObject Sat2;
	public GameObject Sat3;
	public GameObject Sat4;

	private bool b_1;
	private bool b_2;
	private bool b_3;
	private bool b_4;
	private float Time_Entered;

	/// <summary>
	/// None after Reset, and Rechts or Links after a completed pass; it is only shown while
	/// SatCount is positive, so the label names the last pass.
	/// </summary>
	private Direction Dir;

	void Reset(){

		b_1 = false;
		b_2 = false;
		b_3 = false;
		b_4 = false;
		SatCount = 0;
		Dir = Direction.None;

	}


	void Start () {

		Reset ();
	}



	void OnTriggerEnter(Collider col)
	{


		// There is no direction gate here, so with both brakes past 0.6 both blocks run on the
		// same entry.
		if (CrossPlatformInputManager.GetAxis ("Right_Brake") * -1 > 0.6 ) {	

			if (col.gameObject.name == Sat1.gameObject.name) {	
				b_1 = true;
				Time_Entered = Time.time;
			}


			if (col.gameObject.name == Sat2.gameObject.name) {	
				if (b_1) {
					b_2 = true;
				} else {
					Reset ();
				}
			}
			if (col.gameObject.name == Sat3.gameObject.name) {	
				if (b_1 && b_2) {
					b_3 = true;
				} else {
					Reset ();
				}
			}
			if (col.gameObject.name == Sat4.gameObject.name) {	
				if (b_1 && b_2 && b_3) {
					b_4 = true;
					SatCount += 1;
					Dir = Direction.Rechts;
					Debug.Log ("SAT Rechts" + SatCount);
				} else {
					Reset ();
				}
			}

		}


		if (CrossPlatformInputManager.GetAxis ("Left_Brake") * -1 > 0.6 ) {	

			if (col.gameObject.name == Sat4.gameObject.name) {	
				b_4 = true;
				Time_Entered = Time.time;
			}

			if (col.gameObject.name == Sat3.gameObject.name) {	
				if (b_4) {
					b_3 = true;
				} else {
					Reset ();
				}
			}
			if (col.gameObject.name == Sat2.gameObject.name) {	
				if (b_4 && b_3) {
					b_2 = true;
				} else {
					Reset ();
				}
			}
			if (col.gameObject.name == Sat1.gameObject.name) {	
				if (b_4 && b_3 && b_2) {
					b_1 = true;
					SatCount += 1;
					Dir = Direction.Links;
					Debug.Log ("SAT Links" + SatCount);
				} else {
					Reset ();
				}
			}

		}

	}





	void Update () {

		if(SatCount>0){
			GameObject goGUI = GameObject.Find ("DebugText");

			if (goGUI != null) {
				TextManager TextManagerScript = goGUI.GetComponent<TextManager> ();
				if (Dir == Direction.Links) {
					TextManagerScript.input.text = "Sat L : " + SatCount;
				} else {
					TextManagerScript.input.text = "Sat R : " + SatCount;
				}
			}
		}

		// Time_Entered is set by Sat1 on the right and by Sat4 on the left, so a whole pass must
		// finish within 2.5 s of that entry.
		if(Time.time - Time_Entered>2.5){
			Reset ();
		}
	}
}
