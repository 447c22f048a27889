/*
 * Runs a spot-landing contest of Runden tries. A try ends when the object named "Pilot" enters
 * this trigger, which scores its distance from this object, or when the pilot's rigidbody nearly
 * stops elsewhere, which scores a 25 m penalty. Either ending pauses the game through
 * Time.timeScale and shows the next-try button, whose handler NextTryButton respawns the pilot.
 * After the last try it shows the restart button and the total, which SubmitScoreToLeaderboard can
 * report. Messages go through the TextManager on the "DebugText" object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public enum Direction { Links, Rechts, None }

public class SpotLandingScript : MonoBehaviour
{

    private GameObject DebugTextGO;
    private TextManager TextManagerScript;
    public GameObject Player;
    public GameObject NextTryButtonGO;
    public GameObject RestartButtonGO;
    public GameObject LeaderboardButtonGO;
    private Rigidbody Pilot_RigidBody;
    public string LeaderBoardID = "";

    /// <summary>
    /// One score in metres per try, indexed by RundenCounter - 1 and sized from Runden in Start.
    /// </summary>
    private float[] Distanzen;
    /// <summary>
    /// Number of the current try counting from 1. Start sets it to 1 so that it indexes Distanzen
    /// correctly.
    /// </summary>
    private int RundenCounter = 0;
    public int Runden = 5;
    private float GesamtDistanz = 0.0f;
    /// <summary>
    /// Total in thousandths of a metre, because the leaderboard takes a long.
    /// </summary>
    private long GesamtDistanzToSubmit;
    private float LandeZeit;
    private Quaternion RespawnRot;
    private Vector3 RespawnPosition;
    /// <summary>
    /// True once the current try has been scored. It stops Update from scoring the same try again,
    /// and NextTryButton clears it.
    /// </summary>
    private bool landet = false;

    /// <summary>
    /// Starts the next try by restoring the pose saved in Start and resuming time. It also gives a
    /// small velocity, with a magnitude of about 0.17, so that Update's 0.01 stop check does not
    /// score the respawned pilot at once.
    /// </summary>
    public void NextTryButton()
    {
        RundenCounter += 1;
        Player.transform.position = RespawnPosition;
        Player.transform.rotation = RespawnRot;
        TextManagerScript.input.text = "";
        Time.timeScale = 1;
        Pilot_RigidBody.velocity = new Vector3(0.1f, 0.1f, 0.1f);
        landet = false;


    }

/// <summary>
/// Reports GesamtDistanzToSubmit, signing in the local user first if needed. A successful report
/// hides the leaderboard button, and each failure path writes its own message.
/// </summary>
public void SubmitScoreToLeaderboard()
{
    if (Social.localUser.authenticated)
    {

        Social.ReportScore(GesamtDistanzToSubmit, LeaderBoardID, (bool success_submit) =>
        {
            if (success_submit)
            {
                LeaderboardButtonGO.SetActive(false);
                TextManagerScript.input.text = "Submittet to Leaderboard: ";

            }
            else
            {
                TextManagerScript.input.text = "Error Cannot be submittet to Leaderboard, check your network";
            }
        });

    } else {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {

                Social.ReportScore(GesamtDistanzToSubmit, LeaderBoardID, (bool success_submit) =>
                {
                    if (success_submit)
                    {
                        LeaderboardButtonGO.SetActive(false);
                        TextManagerScript.input.text = "Submittet to Leaderboard: ";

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

/// <summary>
/// Sums all tries and stores the total scaled by 1000. For example, 3.2 + 25 + 0.8 + 1.5 + 4 = 34.5
/// m becomes 34500.
/// </summary>
private void ShowResult()
{

    GesamtDistanz = 0;
    for (var i = 0; i < Distanzen.Length; i++)
    {
        GesamtDistanz += Distanzen[i];
    }
    TextManagerScript.input.text += "\n Distance after " + Runden + " rounds: " + GesamtDistanz.ToString("F2") + " m";
    GesamtDistanzToSubmit = (long)(GesamtDistanz * 1000);
    LeaderboardButtonGO.SetActive(true);

}

/// <summary>
/// Saves the respawn pose and gives the pilot the same starting nudge as NextTryButton.
/// </summary>
void Start()
    {
        Pilot_RigidBody = Player.GetComponent<Rigidbody>();
        Pilot_RigidBody.velocity = new Vector3(0.1f, 0.1f, 0.1f);
        Distanzen = new float[Runden];
        GesamtDistanz = 0;
        RundenCounter = 1;
        DebugTextGO = GameObject.Find("DebugText");
        TextManagerScript = DebugTextGO.GetComponent<TextManager>();
        RespawnRot = Player.transform.rotation;
        RespawnPosition = Player.transform.position;
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Pilot")
        {
            Distanzen[RundenCounter-1] = Vector3.Distance(transform.position, col.gameObject.transform.position);
            TextManagerScript.input.text = "Raftlanding " + Distanzen[RundenCounter - 1].ToString("F2") + " m away from center!! ";
            landet = true;
            Time.timeScale = 0;

            // With Runden = 5, tries 1 to 4 offer another try and try 5 ends the run.
            if (RundenCounter < Runden)
            {
                NextTryButtonGO.SetActive(true);
            }
            else
            {
                RestartButtonGO.SetActive(true);
                ShowResult();
            }

        }
    }
    void Update()
    {
        // A pilot that has nearly stopped before touching the spot counts as a miss.
        if (Pilot_RigidBody.velocity.magnitude <= 0.01f&& landet==false)
        {
            landet = true;
            // A miss scores a fixed 25 m, whatever the pilot's real distance.
            Distanzen[RundenCounter - 1] = 25;
            TextManagerScript.input.text = "Landing not on spot!! 25m penalty";
            Time.timeScale = 0;

            if (RundenCounter < Runden)
            {
                NextTryButtonGO.SetActive(true);
            }
            else
            {
                RestartButtonGO.SetActive(true);
                ShowResult();
            }


        }

    }
}
