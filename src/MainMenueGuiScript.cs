/*
 * Main menu handlers. Start fixes the screen at 1280×720 full screen, activates Google Play Games
 * as the Social platform, and hides FullVersionButton once the full-version item is owned.
 * Leaderboard calls are wrapped so they run only after a successful sign-in.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms.Impl;
using Soomla.Store.Example;
using Soomla.Store;


public class MainMenueGuiScript : MonoBehaviour {

	public bool PlayerLoggedIn;
	public GameObject FullVersionButton;
	// Runs once the sign-in that CheckGoogleGamesLogin started has succeeded.
	private System.Action AfterLogIn;

	void Start()
	{

		Screen.SetResolution (1280, 720, true);
		PlayGamesPlatform.Activate ();

		PlayGamesPlatform.DebugLogEnabled = true;
		if (StoreInventory.GetItemBalance(ExampleAssets.FULLVERSION_INAPP_ID)>=1) {
			FullVersionButton.SetActive (false);

		}

	}
	void Update()
	{

	}
	void CheckGoogleGamesLogin(System.Action then){

		// When the user is not signed in, the action is parked in AfterLogIn; a second call before
		// the callback replaces the first action.
		if (PlayerLoggedIn != true) {
			AfterLogIn = then;
			LogInGooglePlay ();
		} else {
			then ();
		}
	}








	public void BuyFullVersion (){
	
		StoreInventory.BuyItem (ExampleAssets.FULLVERSION_INAPP_ID);

	}

	public void ClearBuyFull (){

		StoreInventory.TakeItem (ExampleAssets.FULLVERSION_INAPP_ID, 1);

	}

	public void LogInGooglePlay (){


		Social.localUser.Authenticate ((bool success) => {
			
			if(success){
				PlayerLoggedIn = true;
				Debug.Log("logged in");
				if (AfterLogIn != null) AfterLogIn ();
			}else{
				PlayerLoggedIn = false;
				Debug.Log("not logged in");
			}
			// Cleared after a failure too, so a failed sign-in never runs the action on a later,
			// unrelated login.
			AfterLogIn = null;
			
		});

	}

	public void LogOutGooglePlay (){
		
		
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
		// With the flag cleared, the next leaderboard request signs in again first.
		PlayerLoggedIn = false;

	}

	public void ShowLeaderBoards (){

		
		// Sign-in is asynchronous, so the board opens once it has completed.
		CheckGoogleGamesLogin (Social.ShowLeaderboardUI);
	}


	public void ShowLeaderBoardPPGNr1 (){

	
		CheckGoogleGamesLogin (() => GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI ("YOUR_LEADERBOARD_ID"));
	}

}
