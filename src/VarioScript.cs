using UnityEngine;
using UnityEngine.UI;

public class VarioScript : MonoBehaviour
{

    public GameObject Player;
    public GameObject VarioTextGO;
    public AudioClip Beep;
    private float OldAltitude = 0;
    private float Sinkrate = 0;
    private string SinkrateStr;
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
        if (PlayVarioSound && Sinkrate > 0 && Time.time > nextBeep)
        {
            // Beeps only while climbing, and faster as the climb grows. At 2 m/s the gap is 0.6 s,
            // and at 8 m/s or more it reaches zero.
            nextBeep = Time.time + (0.8f - (Sinkrate * 0.1f));
            AudioSource.PlayClipAtPoint(Beep, Player.transform.position);
        }
    }

    void FixedUpdate()
    {
        // Positive means climbing. The first step measures from 0, so it can spike.
        Sinkrate = (Player.transform.position.y - OldAltitude) / Time.deltaTime;
        OldAltitude = Player.transform.position.y;
        SinkrateStr = Sinkrate.ToString("f1");
        AltitudeStr = Player.transform.position.y.ToString("f0");
        TextManagerScript.input.text = SinkrateStr + "\n" + AltitudeStr;
        PlayBeep();
    }


}
