using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Saves the quality choice and ticks the toggle that matches the saved level when the menu starts.
/// </summary>
public class QualityManagerSet : MonoBehaviour 
{
	int QualityLevel;

	public GameObject Toggle_Low_GO;
	public GameObject Toggle_Normal_GO;
	public GameObject Toggle_High_GO;
	public GameObject Toggle_Extreme_GO;



	/// <summary>
	/// Only saves the value. It takes effect when QualityManagerGet's Start runs.
	/// </summary>
	public void SetQualityLevel(int level)
	{
		PlayerPrefs.SetInt ("QualityLevel", level);
	}

	// Use this for initialization
	void Start () 
	{
		Toggle Toggle_Low		= Toggle_Low_GO		.GetComponent<Toggle>();
		Toggle Toggle_Normal	= Toggle_Normal_GO	.GetComponent<Toggle>();
		Toggle Toggle_High		= Toggle_High_GO	.GetComponent<Toggle>();
		Toggle Toggle_Extreme	= Toggle_Extreme_GO	.GetComponent<Toggle>();

		QualityLevel = PlayerPrefs.GetInt ("QualityLevel");

		// A missing key reads as 0, so the Normal toggle is ticked. Values outside -1 to 2 tick no
		// toggle.
		switch (QualityLevel) 
		{
		case -1:
			Toggle_Low.isOn = true;
			break;
		case 0:
			Toggle_Normal.isOn = true;
			break;
		case 1:
			Toggle_High.isOn = true;
			break;
		case 2:
			Toggle_Extreme.isOn = true;
			break;
		}
	}

}
