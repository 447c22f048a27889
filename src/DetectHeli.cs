/*
 * Counts passes through four named trigger volumes in order. With Dir set to Rechts, the order is
 * Heli1 to Heli4 while the right brake is pulled past 0.7; with Dir set to Links, it is Heli4 to
 * Heli1 with the left brake. Entering a volume out of order resets the flags and the count. So
 * does any moment more than 2.5 seconds after the first volume was entered. While the count is
 * above zero, it is written to DebugText.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class DetectHeli : MonoBehaviour {

	public int HeliCount;
	public GameObject Heli1;
	public GameObject Heli2;
	public GameObject Heli3;
	public GameObject Heli4;
	/// <summary>
	/// Selects which of the two sequences is checked; this code never switches it to the other
	/// value, and Reset leaves it unchanged.
	/// </summary>
	public Direction Dir;
	private bool b_1;
	private bool b_2;
	private bool b_3;
	private bool b_4;
	private float Time_Entered;


	void Reset(){

		b_1 = false;
		b_2 = false;
		b_3 = false;
		b_4 = false;
		HeliCount = 0;
	
	}


	void Start () {

		Reset ();
	}



	void OnTriggerEnter(Collider col)
	{


		// GetAxis gives -1 to 1, so this test holds only for an axis below -0.7; entries without
		// that pull are ignored rather than reset.
		if (CrossPlatformInputManager.GetAxis ("Right_Brake") * -1 > 0.7 && Dir == Direction.Rechts) {	

			if (col.gameObject.name == Heli1.gameObject.name) {	
				b_1 = true;
				Time_Entered = Time.time;
			}

			if (col.gameObject.name == Heli2.gameObject.name) {	
				if (b_1) {
					b_2 = true;
				} else {
					Reset ();
				}
			}
			if (col.gameObject.name == Heli3.gameObject.name) {	
				if (b_1 && b_2) {
					b_3 = true;
				} else {
					Reset ();
				}
			}
			if (col.gameObject.name == Heli4.gameObject.name) {	
				if (b_1 && b_2 && b_3) {
					b_4 = true;
					HeliCount += 1;
					Dir = Direction.Rechts;
					Debug.Log ("Heli Rechts" + HeliCount);
				} else {
					Reset ();
				}
			}

		}


	
		if (CrossPlatformInputManager.GetAxis ("Left_Brake") * -1 > 0.7 && Dir == Direction.Links) {	

			if (col.gameObject.name == Heli4.gameObject.name) {	
				b_4 = true;
				Time_Entered = Time.time;
			}

			if (col.gameObject.name == Heli3.gameObject.name) {	
				if (b_4) {
					b_3 = true;
				} else {
					Reset ();
				}
			}
			if (col.gameObject.name == Heli2.gameObject.name) {	
				if (b_4 && b_3) {
					b_2 = true;
				} else {
					Reset ();
				}
			}
			if (col.gameObject.name == Heli1.gameObject.name) {	
				if (b_4 && b_3 && b_2) {
					b_1 = true;
					HeliCount += 1;
					Dir = Direction.Links;
					Debug.Log ("Heli L" + HeliCount);
				} else {
					Reset ();
				}
			}

		}

	}





	void Update () {

		if(HeliCount>0){
		GameObject goGUI = GameObject.Find ("DebugText");
			
		if (goGUI != null) {
			TextManager TextManagerScript = goGUI.GetComponent<TextManager> ();
				if (Dir == Direction.Links) {
					TextManagerScript.input.text = "Heli L : " + HeliCount;
				} else {
					TextManagerScript.input.text = "Heli R : " + HeliCount;
				}
			}
		}

		// Example: Heli1 is entered at 10 s, so everything, HeliCount included, is cleared at 12.5
		// s unless Heli1 is entered again first.
		if(Time.time - Time_Entered>2.5){
			Reset ();
		}
	}
}
