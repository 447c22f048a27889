/*
 * Applies the saved quality choice at scene start by mapping levels -1, 0, 1 and 2 to quality
 * indices 0, 2, 3 and 5, with fog on for the top two. A missing key reads as 0, which gives
 * quality 2 without fog. Any other value leaves the settings unchanged.
 */
using UnityEngine;
 
public class QualityManagerGet : MonoBehaviour 
{
	int QualityLevel;


	// Use this for initialization
	void Start() 
	{
		QualityLevel = PlayerPrefs.GetInt ("QualityLevel");

		switch (QualityLevel) 
		{
		case -1:
	        RenderSettings.fog = false;
			QualitySettings.SetQualityLevel (0, true);
			break;
		case 0:
			RenderSettings.fog = false;
			QualitySettings.SetQualityLevel (2, true);
			break;
		case 1:
			RenderSettings.fog = true;
			QualitySettings.SetQualityLevel (3, true);
			break;
		case 2:
			RenderSettings.fog = true;
			QualitySettings.SetQualityLevel (5, true);
			break;
		}
	}
}
