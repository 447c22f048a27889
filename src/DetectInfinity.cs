/*
 * Tracks entry into Top, Front, Bot and Back in that order and counts each full pass. InfinityAnim
 * is raised on reaching Bot and stays raised until the next Top entry or Reset; AnimationScript
 * reads it to bend the wing. An out-of-order entry clears flags, animation flag and count, and so
 * does the passing of 2.5 seconds after the last Top entry.
 */
using UnityEngine;


public class DetectInfinity : MonoBehaviour {



	public int InfinityCount;
	public GameObject Top;
	public GameObject Front;
	public GameObject Bot;
	public GameObject Back;

	private bool b_top;
	private bool b_front;
	private bool b_bot;
	private bool b_back;
	private float Time_Entered;
	public bool InfinityAnim;

	void Reset(){

		b_top = false;
		b_front = false;
		b_bot = false;
		b_back = false;
		InfinityCount = 0;
		InfinityAnim = false;
	}


	void Start () {

		Reset ();
	}



	void OnTriggerEnter(Collider col)
	{



		if (col.gameObject.name == Top.gameObject.name) {	
			b_top = true;
			InfinityAnim = false;
			Time_Entered = Time.time;
		}
		if (col.gameObject.name == Front.gameObject.name) {	
			if (b_top) {
				b_front = true;
			} else {
				Reset ();
			}
		}
		if (col.gameObject.name == Bot.gameObject.name) {	
			if(b_top && b_front){
				b_bot = true;
				InfinityAnim = true;
			}else{
				Reset ();
			}
		}
		if (col.gameObject.name == Back.gameObject.name) {	
			if(b_top && b_front && b_bot){
			b_back = true;
			InfinityCount += 1;
			Debug.Log ("INFINITY " + InfinityCount);
			}else{
				Reset ();
			}
		}

	
	}

	void Update () {



		if(InfinityCount>0){
			// Looked up by name each frame while the count is positive; if no DebugText object
			// exists, nothing is shown.
			GameObject goGUI = GameObject.Find ("DebugText");

			if (goGUI != null) {
				TextManager TextManagerScript = goGUI.GetComponent<TextManager> ();

					TextManagerScript.input.text = "Infinity Tumbling " + InfinityCount;
			}
		}

		if(Time.time - Time_Entered>2.5){
			Reset ();
		}
	
	}
}
