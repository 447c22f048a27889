/*
 * Shows a spinning paraglider and a background while IsLoading is set. It is used for an
 * asynchronous scene load, with progress written to LoadingText, and for opening a Google Play
 * Games leaderboard after signing in if needed. One load method first checks the Soomla store for
 * the full-version item; when none is owned, it starts the purchase instead of loading.
 */
using UnityEngine;

using GooglePlayGames;


public class LoadingScreen : MonoBehaviour {

	public GameObject RotatingParaglider;
	public GameObject Background;
	public GameObject LoadingText;
	private TextManager TextManagerScript;
	private bool IsLoading;
	private AsyncOperation ao;
	public float RotatingSpeed = 2;

	/// <summary>
	/// IsLoading stays set until the board opens or the asynchronous sign-in fails.
	/// </summary>
	public void  ShowLeaderboard (string BoardID) {
	
		IsLoading = true;

		// When the user is already signed in, the board opens at once and the spinner is cleared
		// within the same call.
		if (Social.localUser.authenticated) {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI (BoardID);
			IsLoading = false;

		} else {
			
		Social.localUser.Authenticate ((bool success) => {
				IsLoading = false;

				if(success){
				GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI (BoardID);

			}else{
				Debug.Log("not log in failed");

			}
			});



		}
	}










	public void LoadLevelwithLoadingScreen_FullVersion (string level){

		if (Soomla.Store.StoreInventory.GetItemBalance (Soomla.Store.Example.ExampleAssets.FULLVERSION_INAPP_ID) >= 1) {
			
			IsLoading = true;
			ao = Application.LoadLevelAsync (level);

		} else {

			Soomla.Store.StoreInventory.BuyItem (Soomla.Store.Example.ExampleAssets.FULLVERSION_INAPP_ID);


		}

	}

	public void LoadLevelwithLoadingScreen (string level){

			
			IsLoading = true;
			ao = Application.LoadLevelAsync (level);


	}

	void Start () {

		IsLoading = false;

		TextManagerScript = LoadingText.GetComponent<TextManager> ();
	}

	void Update () {





		if (ao != null) {
			// progress runs from 0 to 1 and F0 rounds to whole numbers, so 0.456 shows as "LOADING
			// ... 46".
			TextManagerScript.input.text = "LOADING ... "+(ao.progress*100).ToString("F0");

		}
		// Turns by a fixed angle every frame, unscaled by time, whether or not the spinner is
		// visible.
		RotatingParaglider.transform.Rotate (-Vector3.forward * RotatingSpeed);
		if(IsLoading){
			RotatingParaglider.SetActive (true);
			Background.SetActive (true);
		}else{
			RotatingParaglider.SetActive (false);
			Background.SetActive (false);
		}
	}

}
