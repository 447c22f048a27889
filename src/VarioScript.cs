/*
 * Computes the climb rate from the player's height change each physics step and writes the climb
 * rate and altitude, as two lines, into the TextManager's source text. It then calls PlayBeep to
 * sound the vario tone.
 */
using UnityEngine;
using UnityEngine.UI;

public class VarioScript : MonoBehaviour
{

    public GameObject Player;
    public GameObject VarioTextGO;
    public AudioClip Beep;
    private float OldAltitude = 0;
    private float ClimbRate = 0;
    private string ClimbRateStr;
    private string AltitudeStr;
    private TextManager TextManagerScript;
    private float nextBeep;
    public bool PlayVarioSound = true;

    void Start()
    {
        TextManagerScript = VarioTextGO.GetComponent<TextManager>();
    }

    void PlayBeep()
    {
        if (PlayVarioSound && ClimbRate > 0 && Time.time > nextBeep)
        {
            // Beeps come faster as climb grows. At 3 m/s the gap is 0.8 - 0.3 = 0.5 s, and from 8
            // m/s upward the gap is zero or negative, so a beep plays at every step where time has
            // advanced.
            nextBeep = Time.time + (0.8f - (ClimbRate * 0.1f));
            AudioSource.PlayClipAtPoint(Beep, Player.transform.position);
        }
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so this is metres per second.
        ClimbRate = (Player.transform.position.y - OldAltitude) / Time.deltaTime;
        OldAltitude = Player.transform.position.y;
        ClimbRateStr = ClimbRate.ToString("f1");
        AltitudeStr = Player.transform.position.y.ToString("f0");
        TextManagerScript.input.text = ClimbRateStr + "\n" + AltitudeStr;
        PlayBeep();
    }


}
