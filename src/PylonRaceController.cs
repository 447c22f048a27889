/*
 * Runs a pylon race from trigger hits on this object, showing a direction arrow, distance,
 * altitude and elapsed time. A respawn button is also shown while the race runs. The finish time
 * can then be sent to a Social leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PylonRaceController : MonoBehaviour {

	public GameObject Player;
	public GameObject NextDoorAnzeiger;
	public GameObject RichtungsAnzeiger;
	public GameObject CompInfo;
	public GameObject CompInfoDistanceTxt;
	public GameObject CompInfoAltitudeTxt;
	public GameObject CompInfoTimeTxt;
	public GameObject RespawnButton;
	public GameObject LeaderBoardSubmitButton;
	public GameObject BackToMainButton;

	public GameObject[] Pylon;

	private TextManager TxtMgrCompInfoDistance;
	private TextManager TxtMgrCompInfoAltitude;
	private TextManager TxtMgrCompInfoTime;

	/// <summary>
	/// Holds the index of the next pylon to reach. It goes back to 0 when the race is finished.
	/// </summary>
	private int RaceCounter = 0;
	
	private float StartTime;
	private float Rennzeit;
	/// <summary>
	/// The finish time in milliseconds, which is the value submitted as the score.
	/// </summary>
	private long RennZeitToSubmit;

	private bool Startet = false;

	private float DistanceToNext;

	public string LeaderBoardID = string.Empty;

	private GameObject DebugTextGO;
	private TextManager TextManagerScript;

	private Quaternion RespawnRot;

	private string timeFormatStr;

	void Start () {
	
	}

	void Initialize()
	{
		DebugTextGO = GameObject.Find ("DebugText");
		TextManagerScript = DebugTextGO.GetComponent<TextManager> ();

		CompInfo.SetActive (true);
		RichtungsAnzeiger.SetActive (true);

		TxtMgrCompInfoDistance = CompInfoDistanceTxt.GetComponent<TextManager>();
		TxtMgrCompInfoAltitude = CompInfoAltitudeTxt.GetComponent<TextManager>();
		TxtMgrCompInfoTime = CompInfoTimeTxt.GetComponent<TextManager>();

		LeaderBoardSubmitButton.SetActive (false);
	}

	void OnTriggerEnter (Collider col) 
	{										 
		// Pylons are matched by GameObject name, so pylons with the same name count as each other.
		if (col.gameObject.name == Pylon [0].gameObject.name && Startet == false) 
		{
			Initialize ();

			Startet = true;
			StartTime = Time.time;
		}
		
		// On the start hit, RaceCounter is 0, so this block also runs and the first pylon is
		// counted as checkpoint 1.
		if (Startet == true && col.gameObject.name == Pylon [RaceCounter].gameObject.name) 
		{
			TextManagerScript.input.text = "Checkpoint NR " + (RaceCounter + 1);

			RaceCounter = RaceCounter + 1;

			// The player's rotation at the last pylon passed is kept for Respawn.
			RespawnRot = Player.transform.rotation;

			if (Pylon.Length == RaceCounter) 
			{
				// timeFormatStr was built by SetCompInfo during the previous LateUpdate, so the
				// time shown is from the last frame before the goal.
				TextManagerScript.input.text = "GOOAL !!!!    TIME: " + timeFormatStr;

				// Seconds are turned into milliseconds and the fraction is dropped. For example,
				// 83.4567 s becomes 83456.
				RennZeitToSubmit = (long)(Rennzeit * 1000);
				LeaderBoardSubmitButton.SetActive(true);
				BackToMainButton.SetActive(true);

				Startet = false;

				RaceCounter = 0;

				// The next-pylon marker goes back to the first pylon, ready for the next run.
				NextDoorAnzeiger.transform.position = Pylon [RaceCounter].transform.position + Vector3.up * 10;
			} 
			else 
			{
				NextDoorAnzeiger.transform.position = Pylon [RaceCounter].transform.position + Vector3.up * 10;
			}
		}
	}

	private void SetCompInfo()
	{
		// The distance is measured from this object, while the altitude text shows the next
		// pylon's height and not the player's.
		DistanceToNext = Vector3.Distance (transform.position, Pylon[RaceCounter].transform.position);
		TxtMgrCompInfoDistance.input.text = DistanceToNext.ToString ("F0");
		TxtMgrCompInfoAltitude.input.text = Pylon [RaceCounter].transform.position.y.ToString ("F0");

		TimeSpan t = TimeSpan.FromMilliseconds (Rennzeit * 1000);
		// For example, 83.456 s shows "0 01 23 456" here and becomes "0h 01m 23s 456ms" in
		// timeFormatStr.
		string compInfoTimeStr = string.Format("{0:D1} {1:D2} {2:D2} {3:D3}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds);

		timeFormatStr = string.Format ("{0:D1}h {1:D2}m {2:D2}s {3:D3}ms", t.Hours, t.Minutes, t.Seconds, t.Milliseconds);

		TxtMgrCompInfoTime.input.text = compInfoTimeStr;
	}

	public void Respawn()
	{
		// Puts the player 20 units above the last pylon passed, facing the way they faced when
		// they passed it.
		Player.transform.position = Pylon [RaceCounter - 1].transform.position + Vector3.up * 20;
		Player.transform.rotation = RespawnRot;
	}

	public void SubmitToLeaderboard()
	{
		// If the user is already signed in, the score is sent straight away. Otherwise the method
		// signs in first and sends the score only if that succeeds. On success, both paths hide
		// the submit button.
		if (Social.localUser.authenticated) 
		{
			Social.ReportScore (RennZeitToSubmit, LeaderBoardID, (success_submit1) => 
			                    {
				if (success_submit1) 
				{
					LeaderBoardSubmitButton.SetActive(false);
					TextManagerScript.input.text = "Submittet to Leaderboard!   TIME: " + Rennzeit;
				} 
				else 
				{
					TextManagerScript.input.text = "Error Cannot be submittet to Leaderboard, check your network";
				}
			}); 
		}
		else
		{
			Social.localUser.Authenticate ((bool success) => 
			                               {
				if (success) 
				{
					Social.ReportScore(RennZeitToSubmit, LeaderBoardID, (success_submit2) => 
					                   {
						if (success_submit2) 
						{
							LeaderBoardSubmitButton.SetActive(false);
							TextManagerScript.input.text = "Submittet to Leaderboard!   TIME: " + Rennzeit;
						} 
						else 
						{
							TextManagerScript.input.text = "Error Cannot be submittet to Leaderboard, check your network";
						}
					});
				} 
				else 
				{
					TextManagerScript.input.text = "Unknown Error! Score Cannot be submittet to Leaderboard";
				}
			}); 
		}
	}

	void LateUpdate () {

		if (Startet) 
		{
			// The elapsed time is updated here, before SetCompInfo formats it.
			Rennzeit = Time.time - StartTime;

			// The arrow floats 15 units ahead of the player and points at the next-pylon marker.
			// Initialize shows it again when the next race starts.
			RichtungsAnzeiger.transform.position = Player.transform.position + Player.transform.forward * 15;
			RichtungsAnzeiger.transform.LookAt(NextDoorAnzeiger.transform.position);

			SetCompInfo();
			
			RespawnButton.SetActive(true);
		} 
		else 
		{
			RichtungsAnzeiger.SetActive(false);
			RespawnButton.SetActive(false);
		}
	}
}
