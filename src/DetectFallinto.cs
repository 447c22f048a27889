using UnityEngine;

/// <summary>
/// Raises FuckUp when the body stays in the Fallinto triggers at least MaxTime seconds after
/// entering Fallinto1; nothing in this class clears it again.
/// </summary>
public class DetectFallinto : MonoBehaviour {


	public float MaxTime = 1.5f;
	public bool FuckUp;
	public GameObject Fallinto1;
	public GameObject Fallinto2;
	private float TimeEntered;
	private float TimePassed;
	// Set on entering Fallinto1, cleared once that entry is older than MaxTime+1.
	private bool Entered;









	void OnTriggerEnter(Collider col)
	{


		if (col.gameObject.name == Fallinto1.gameObject.name) {	

			TimeEntered = Time.time;
			Entered = true;
		
		}
		
	}

		void OnTriggerStay(Collider col)
	{


		// Staying in Fallinto2 also counts, but the timer starts only on entering Fallinto1.
		if (Entered && (col.gameObject.name == Fallinto1.gameObject.name ||  col.gameObject.name == Fallinto2.gameObject.name)) {	

		
			TimePassed = Time.time - TimeEntered;

			if (TimePassed >= MaxTime) {



				FuckUp = true;
			}

		}

	}

	// Use this for initialization
	void Start () {

		FuckUp = false;

	}
	
	// Update is called once per frame
	void Update () {

		if (Time.time - TimeEntered > MaxTime+1) {

			TimePassed = 0;
			Entered = false;
		}
	}
}
