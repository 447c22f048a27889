/*
 * Exercises the menu, store, leaderboard, race, spot landing, quality, spawn and splash scripts,
 * stepping the engine and reading back textures, labels, active flags, store balances and console
 * output. A purchase is made by giving or taking the full-version item. Sign-in goes through
 * PlayGamesPlatform, whose boards are printed to the console, so Play.Output captures what a board
 * call would show. Each test starts with Play.NewLevel, which clears prefs and the full-version
 * balance, so no test relies on another's purchase or saved choice.
 */
using GooglePlayGames;
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {

	/// <summary>
	/// The in-app id that every paid check reads; giving or taking it switches the scripts between
	/// free and paid behaviour.
	/// </summary>
	const string FullVersion = ExampleAssets.FULLVERSION_INAPP_ID;

	/// <summary>
	/// Two distinct textures per design, so Assert.Same can tell index 0 from index 1.
	/// </summary>
	static Texture2D[] Textures () { return new[] { new Texture2D (), new Texture2D () }; }

	[Fact]
	public void WingDesignsAreSwappedSavedAndWorn () {
		Play.NewLevel ();
		Renderer top = Play.Add<Renderer> ("Top"), bot = Play.Add<Renderer> ("Bot");
		PersonalGliderManager_Set preview = Play.Add<PersonalGliderManager_Set> ("Preview");
		preview.GliderMesh_top = top.gameObject;
		preview.GliderMesh_bot = bot.gameObject;
		Texture2D[] acro = preview.TextureAcro = Textures (), xc = preview.TextureXC = Textures ();
		GliderTextureChange change = Play.Add<GliderTextureChange> ("Buttons");
		change.GliderMesh = top.gameObject;
		change.TextureOzone = new Texture2D ();
		Engine.Step ();
		// After the first step the preview shows Acro texture 0 on top; XC_SetTexture(1) changes
		// the bottom, and the Ozone button replaces only the top.
		Assert.Same (acro[0], top.material.mainTexture);
		preview.XC_SetTexture (1);
		Assert.Same (xc[1], bot.material.mainTexture);
		change.ChangeTextureOzone ();
		Assert.Same (change.TextureOzone, top.material.mainTexture);
		Assert.Same (xc[1], bot.material.mainTexture);

		// In a flight level the wing starts with Normal design 0; after switching to XC it wears
		// XC design 1, the index chosen in the preview above.
		FlightLevel l = new FlightLevel ();
		PersonalGliderManager designs = Play.Add<PersonalGliderManager> ("Designs");
		Texture2D[] normal = designs.TextureNormal = Textures ();
		designs.TextureXC = xc;
		Engine.Step ();
		Assert.Same (normal[0], l.Wing.material.mainTexture);
		l.Player.ChangeGliderXC ();
		Engine.Step ();
		Assert.Same (xc[1], l.Wing.material.mainTexture);
	}

	[Fact]
	public void MainMenuSignsInShowsBoardsAndSellsOnlyWhenPaid () {
		Play.NewLevel ();
		MainMenueGuiScript menu = Play.Add<MainMenueGuiScript> ("Menu");
		menu.FullVersionButton = new GameObject ("FullVersion");
		MainMenueSynchroSpiralRotation spiral = Play.Add<MainMenueSynchroSpiralRotation> ("Spiral");
		Engine.Step (50);
		// Fifty steps turn the spiral to 310 degrees, make Play Games the active Social platform,
		// and show the buy button while unpaid.
		Assert.Equal (310, spiral.transform.localEulerAngles.y, 1);
		Assert.Same (PlayGamesPlatform.Instance, Social.Active);
		Assert.True (menu.FullVersionButton.activeSelf);

		menu.LogInGooglePlay ();
		Assert.True (menu.PlayerLoggedIn);
		// A score of 42 reported to "menu board" appears in the board output, and the PPG board
		// prints its placeholder id.
		Social.ReportScore (42, "menu board", success => Assert.True (success));
		string boards = Play.Output (() => {
			menu.ShowLeaderBoards ();
			menu.ShowLeaderBoardPPGNr1 ();
		});
		Assert.Contains ("leaderboard menu board: 42", boards);
		Assert.Contains ("leaderboard YOUR_LEADERBOARD_ID", boards);
		menu.LogOutGooglePlay ();
		Assert.False (menu.PlayerLoggedIn || Social.localUser.authenticated);

		// Buying prints "not completed" and leaves the balance at 0; with a balance of 2, a new
		// menu hides the buy button, and ClearBuyFull takes one away, leaving 1.
		Assert.Contains ("not completed", Play.Output (menu.BuyFullVersion));
		Assert.Equal (0, StoreInventory.GetItemBalance (FullVersion));
		StoreInventory.GiveItem (FullVersion, 2);
		MainMenueGuiScript paid = Play.Add<MainMenueGuiScript> ("Menu");
		paid.FullVersionButton = new GameObject ("FullVersion");
		Engine.Step ();
		Assert.False (paid.FullVersionButton.activeSelf);
		paid.ClearBuyFull ();
		Assert.Equal (1, StoreInventory.GetItemBalance (FullVersion));
	}

	[Fact]
	public void StoreStartsAndLevelLabelAsksForTheFullVersion () {
		Play.NewLevel ();
		Play.Add<InitSoomlaStore> ("Store");
		GameObject label = new GameObject ("Level2Button");
		label.AddComponent<Text> ();
		label.AddComponent<TextManagerFullVersion> ();
		// The first step's console output is expected to name ExampleAssets and print the store's
		// start message.
		string said = Play.Output (() => Engine.Step ());
		Assert.Contains ("ExampleAssets", said);
		Assert.Contains ("LALAL SOOOOMLALA", said);
		// The label asks for the full version until the item is owned, then shows only the level
		// text after the next step.
		Assert.Equal ("LEVEL x\n(buy full)", Play.Shown (label));
		StoreInventory.GiveItem (FullVersion, 1);
		Engine.Step ();
		Assert.Equal ("LEVEL x", Play.Shown (label));
	}

	[Fact]
	public void LoadingScreenLoadsPaidLevelsAndSignsInForBoards () {
		Play.NewLevel ();
		LoadingScreen screen = Play.Add<LoadingScreen> ("Loading");
		GameObject spinner = screen.RotatingParaglider = new GameObject ("Spinner");
		screen.Background = new GameObject ("Background");
		screen.LoadingText = FlightLevel.Label ("LoadingText");
		Engine.Step ();
		// Unpaid, loading Level2 prints "not completed", and 20 steps later the level is unchanged
		// and the spinner hidden.
		Assert.Contains ("not completed", Play.Output (() => screen.LoadLevelwithLoadingScreen_FullVersion ("Level2")));
		Engine.Step (20);
		Assert.NotEqual ("Level2", Application.loadedLevelName);
		Assert.False (spinner.activeSelf);

		StoreInventory.GiveItem (FullVersion, 1);
		// Once the item is owned, the spinner and background show and the text reads "LOADING ...
		// 20" after two steps; Level2 is loaded eight steps after that.
		screen.LoadLevelwithLoadingScreen_FullVersion ("Level2");
		Engine.Step (2);
		Assert.True (spinner.activeSelf && screen.Background.activeSelf);
		Assert.Equal ("LOADING ... 20", Play.Shown (screen.LoadingText));
		Engine.Step (8);
		Assert.Equal ("Level2", Application.loadedLevelName);

		// ShowLeaderboard signs the user in again after a sign-out before printing the board.
		PlayGamesPlatform.Activate ().SignOut ();
		Assert.Contains ("leaderboard race", Play.Output (() => screen.ShowLeaderboard ("race")));
		Assert.True (Social.localUser.authenticated);
	}

	/// <summary>
	/// Builds a race over three pylons with the UI it writes to, touches pylon 1 and then pylon 0,
	/// and lets 75 steps pass before handing the race to the caller.
	/// </summary>
	static PylonRaceController Race (string boardId) {
		Play.NewLevel ();
		FlightLevel.Label ("DebugText");
		GameObject player = new GameObject ("Player");
		PylonRaceController race = player.AddComponent<PylonRaceController> ();
		race.Player = player;
		race.NextDoorAnzeiger = new GameObject ("NextDoor");
		race.RichtungsAnzeiger = new GameObject ("Direction");
		race.CompInfo = new GameObject ("CompInfo");
		race.CompInfoDistanceTxt = FlightLevel.Label ("Distance");
		race.CompInfoAltitudeTxt = FlightLevel.Label ("Altitude");
		race.CompInfoTimeTxt = FlightLevel.Label ("Time");
		race.RespawnButton = new GameObject ("Respawn");
		race.LeaderBoardSubmitButton = new GameObject ("Submit");
		race.BackToMainButton = new GameObject ("Back");
		race.Pylon = new[] { Play.At ("P0", 0, 10, 100), Play.At ("P1", 0, 20, 200), Play.At ("P2", 0, 30, 300) };
		race.LeaderBoardID = boardId;
		Engine.Step ();
		Play.Touch (race, race.Pylon[1]);
		Play.Touch (race, race.Pylon[0]);
		Engine.Step (75);
		return race;
	}

	/// <summary>
	/// The race writes to the label named DebugText, which Race creates by that name.
	/// </summary>
	static GameObject DebugText () { return GameObject.Find ("DebugText"); }

	[Fact]
	public void PylonRaceCountsPylonsInOrderAndSubmitsTheTime () {
		PylonRaceController race = Race ("race");
		Play.Touch (race, race.Pylon[2]);
		Engine.Step ();
		Assert.Equal ("Checkpoint NR 1", Play.Shown (DebugText ()));
		// 201 matches the distance from the origin to pylon 1 at (0, 20, 200): √(20² + 200²) ≈
		// 201.
		Assert.Equal ("201", Play.Shown (race.CompInfoDistanceTxt));
		Assert.Equal ("20", Play.Shown (race.CompInfoAltitudeTxt));
		Assert.StartsWith ("0 00 01 ", Play.Shown (race.CompInfoTimeTxt));
		Assert.True (race.RespawnButton.activeSelf);
		race.Respawn ();
		Assert.Equal (new Vector3 (0, 30, 100), race.Player.transform.position);

		Play.Touch (race, race.Pylon[1]);
		Play.Touch (race, race.Pylon[2]);
		Engine.Step ();
		Assert.StartsWith ("GOOAL !!!!    TIME: 0h 00m 01s ", Play.Shown (DebugText ()));
		Assert.True (race.LeaderBoardSubmitButton.activeSelf);
		PlayGamesPlatform.Activate ().SignOut ();
		// Submitting after a sign-out signs in again and hides the submit button; the board then
		// holds the race time.
		race.SubmitToLeaderboard ();
		Assert.True (Social.localUser.authenticated);
		Assert.False (race.LeaderBoardSubmitButton.activeSelf);
		string board = Play.Output (() => PlayGamesPlatform.Instance.ShowLeaderboardUI ("race"));
		// About 1.5 s of race, in milliseconds.
		Assert.InRange (long.Parse (board.Split (": ")[1]), 1490, 1530);
	}

	[Fact]
	public void RaceWithoutBoardIdCannotBeSubmitted () {
		// With an empty board id, submitting fails even when signed in: the network error is shown
		// and the button stays.
		PylonRaceController race = Race ("");
		Play.Touch (race, race.Pylon[1]);
		Play.Touch (race, race.Pylon[2]);
		PlayGamesPlatform.Activate ().localUser.Authenticate (success => { });
		race.SubmitToLeaderboard ();
		Engine.Step ();
		Assert.Equal ("Error Cannot be submittet to Leaderboard, check your network", Play.Shown (DebugText ()));
		Assert.True (race.LeaderBoardSubmitButton.activeSelf);
	}

	[Fact]
	public void SpotLandingScoresDistanceOrPenaltyAndSubmitsTheTotal () {
		Play.NewLevel ();
		GameObject debug = FlightLevel.Label ("DebugText");
		Rigidbody body = Play.Floating ("Pilot", 3, 4, 0);
		GameObject pilot = body.gameObject;
		SpotLandingScript spot = Play.Add<SpotLandingScript> ("Spot");
		spot.Player = pilot;
		spot.NextTryButtonGO = new GameObject ("NextTry");
		spot.RestartButtonGO = new GameObject ("Restart");
		spot.LeaderboardButtonGO = new GameObject ("Leaderboard");
		spot.Runden = 2;
		spot.LeaderBoardID = "spot";
		Engine.Step ();
		// The pilot lands 3 and 4 from the spot centre, so the first try scores 5 m, shown with
		// two decimals, and the game pauses.
		pilot.transform.position = new Vector3 (3, 4, 0);
		Play.Touch (spot, pilot);
		Engine.Step ();
		Assert.Equal ("Raftlanding 5.00 m away from center!! ", Play.Shown (debug));
		Assert.Equal (0, Time.timeScale);

		pilot.transform.position = Vector3.zero;
		// NextTryButton puts the pilot back at the start (3, 4, 0) and lets time run again.
		spot.NextTryButton ();
		Assert.Equal (new Vector3 (3, 4, 0), pilot.transform.position);
		Assert.Equal (1, Time.timeScale);
		// With no touch on the spot, the second landing takes the 25 m penalty, so after 2 rounds
		// the total is 5 + 25 = 30 m.
		body.velocity = Vector3.zero;
		Engine.Step (2);
		Assert.Equal ("Landing not on spot!! 25m penalty\n Distance after 2 rounds: 30.00 m", Play.Shown (debug));
		Assert.True (spot.RestartButtonGO.activeSelf);

		PlayGamesPlatform.Activate ();
		// The 30 m total reaches the board as 30000, that is 1000 times the metre value.
		spot.SubmitScoreToLeaderboard ();
		Assert.False (spot.LeaderboardButtonGO.activeSelf);
		Assert.Contains ("leaderboard spot: 30000", Play.Output (() => PlayGamesPlatform.Instance.ShowLeaderboardUI ("spot")));
	}

	[Fact]
	public void QualityChoiceIsSavedShownAndApplied () {
		int[] engineLevel = { 0, 2, 3, 5 };
		// Choices -1 to 2 map through choice + 1 to the Low to Extreme toggles and to engine
		// levels 0, 2, 3 and 5, with fog on only above 0; each pass starts a new level so one
		// pass's saved choice can't leak into the next.
		for (int choice = -1; choice <= 2; choice++) {
			Play.NewLevel ();
			QualityManagerSet menu = Play.Add<QualityManagerSet> ("Menu");
			menu.SetQualityLevel (choice);
			Toggle[] toggles = { Play.Add<Toggle> ("Low"), Play.Add<Toggle> ("Normal"), Play.Add<Toggle> ("High"), Play.Add<Toggle> ("Extreme") };
			menu.Toggle_Low_GO = toggles[0].gameObject;
			menu.Toggle_Normal_GO = toggles[1].gameObject;
			menu.Toggle_High_GO = toggles[2].gameObject;
			menu.Toggle_Extreme_GO = toggles[3].gameObject;
			Play.Add<QualityManagerGet> ("Level");
			Engine.Step ();
			Assert.True (toggles[choice + 1].isOn);
			Assert.Equal (engineLevel[choice + 1], QualitySettings.GetQualityLevel ());
			Assert.Equal (choice > 0, RenderSettings.fog);
		}
	}

	[Fact]
	public void SpawnPutsPlayerAndCameraOnTheSpawnPoint () {
		Play.NewLevel ();
		SpawnManager spawn = Play.Add<SpawnManager> ("Spawn");
		spawn.Player = new GameObject ("Player");
		spawn.ActiveCamera = new GameObject ("Camera");
		spawn.Spawnpoints = new[] { Play.At ("S0", 0, 0, 0), Play.At ("S1", 5, 6, 7) };
		spawn.Spawnpoints[1].transform.rotation = Quaternion.Euler (0, 90, 0);
		// Spawning copies the position and rotation of spawn point 1 to both the player and the
		// camera.
		spawn.SpawnAtPlace (1);
		Assert.Equal (new Vector3 (5, 6, 7), spawn.Player.transform.position);
		Assert.Equal (new Vector3 (5, 6, 7), spawn.ActiveCamera.transform.position);
		Assert.Equal (spawn.Spawnpoints[1].transform.rotation, spawn.Player.transform.rotation);
		Assert.Equal (spawn.Spawnpoints[1].transform.rotation, spawn.ActiveCamera.transform.rotation);
	}

	[Fact]
	public void SplashAsksForTheMenuAfterItsDelay () {
		Play.NewLevel ();
		// The splash scene must be current first; it is still loaded after 145 steps and the menu
		// is loaded by 155, which bounds the delay.
		Application.LoadLevel ("Splash");
		Play.Add<SplashScreenDelay> ("Splash");
		Engine.Step (145);
		Assert.Equal ("Splash", Application.loadedLevelName);
		Engine.Step (10);
		Assert.Equal ("Main_Menue", Application.loadedLevelName);
	}
}
