/*
 * Runs the game's menus, scoring, music, saved settings and Google Mobile Ads from one
 * MonoBehaviour. Start reads PlayerPrefs, builds the fixed bottle and stage tables, requests ads,
 * and opens either the news panel or the bottle and stage selection panel, leaving the game
 * paused. The UI buttons call the public handlers, and GameStart spawns the chosen bottle at the
 * spawn point and switches the background and music. Setting GameOvers ends a run: it may start an
 * interstitial and the rating dialog, then clears the score. The game-over panel opens once an
 * interstitial closes or fails to load, and isGamePaused is shared state that each panel handler
 * sets or clears.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class GameBehaviour : MonoBehaviour {

	public GameObject PanelGameSet;
	public GameObject PanelRateDialog;
	public GameObject PanelGameNews;
	public GameObject PanelShop;
	public GameObject PanelGameOver;
	public GameObject PanelLoadingAd;

	public StatSliderBehaviour SliderPowerLaunch;
	public StatSliderBehaviour SliderSpinSpeed;
	public StatSliderBehaviour SliderStability;

	public Text ScoreCounter;
	public Text ScoreBestCounter;

	/// <summary>
	/// The two selection indices below index these lists in the order Start fills them; both start
	/// at 0, the first bottle and stage.
	/// </summary>
	private List<Bottle> lstBottles;
	private List<Stage> lstStages;
	private int selectedBottleNumber;
	private int selectedStageNumber;

	private GameObject[] lstSplashElements;
	public float SplashScreenDisplayTime = 3.0f;
	/// <summary>
	/// Splash opacity, lowered by FixedUpdate once SplashScreenDisplayTime has passed.
	/// </summary>
	private float splashAlpha = 1f;
	private GameObject PanelSplashScreen;

	/// <summary>
	/// Divisor for the game-over count: with 5, the 5th, 10th, 15th game over each try to show an
	/// interstitial.
	/// </summary>
	public int InterstitialEveryXGameOvers = 5;
	/// <summary>
	/// Minimum score a finished run needs before the rating dialog is requested.
	/// </summary>
	public int RateDialogIfXFlips = 3;

	private int gameOvers;

	private AudioClip currentTrack;

	private bool isGameReady;
	private bool isGamePaused;

	/// <summary>
	/// Persisted under "RememberRating"; once false, ShowRatingDialog no longer opens the panel.
	/// </summary>
	private bool rememberRatingDialog;
	private bool showRatingDialog;

	/// <summary>
	/// Limits the new-record message to one per run; GameStart and the GameOvers setter clear it.
	/// </summary>
	private bool newRecordMessageShowed;
	/// <summary>
	/// Tells OnBtnNewsOkClick whether the news panel came from the news button or from Start at
	/// launch.
	/// </summary>
	private bool newsTriggeredByButton;

	private string lastVersionPanelNewsShowed;

	private InterstitialAd AdInterstitial;
	private BannerView AdBanner;

	private bool showAds;

	private ScoreCounterBehaviour scoreBehaviour;
	private ScoreCounterBehaviour scoreBestBehaviour;
	private MessagesBehaviour messagesBehaviour;

	/// <summary>
	/// Assigning this marks the end of a run and must happen while the run's score is still on the
	/// counter.
	/// </summary>
	public int GameOvers
	{
		get 
		{
			return gameOvers;
		}
		set 
		{
			gameOvers = value;

			// Example: with InterstitialEveryXGameOvers = 5, GameOvers = 10 gives 10 % 5 == 0, so
			// the ad loading panel shows and the ad follows after 2 seconds.
			if (gameOvers % InterstitialEveryXGameOvers == 0)
			{
				ShowInterstitial(2f);
			}

			if (scoreBehaviour.Score >= RateDialogIfXFlips)
			{
				ShowRatingDialog = true;
			}


			// Reset only after the rating check, which reads the finished run's score.
			scoreBehaviour.ResetScore ();
			newRecordMessageShowed = false;
		}
	}

	/// <summary>
	/// Setting true opens the rate panel only while rememberRatingDialog holds; false just stores
	/// the flag.
	/// </summary>
	public bool ShowRatingDialog
	{
		get
		{
			return showRatingDialog;
		}
		set
		{
			showRatingDialog = value;

			if (showRatingDialog && rememberRatingDialog)
			{
				isGamePaused = true;
				PanelRateDialog.SetActive (true);

				// The panel is activated first because the translation looks its labels up with
				// GameObject.Find, which only finds active objects.
				translateRateWindow ();
			}
		}
	}

	/// <summary>
	/// Persists the choice under "ShowAds"; switching it off tears down the current banner and
	/// interstitial.
	/// </summary>
	public bool ShowAds
	{
		get
		{
			return showAds;
		}
		set
		{
			showAds = value;
			PlayerPrefs.SetInt ("ShowAds", value ? 1 : 0);

			if (!value)
			{
				//DESTROY ADBANNER
				if (AdBanner != null)
				{
					AdBanner.Destroy ();
					// Nulling the banner makes ShowBanner skip it from now on.
					AdBanner = null;
				}

				//DESTROY INTERSTITIAL AD
				if (AdInterstitial != null)
				{
					AdInterstitial.Destroy ();
				}
			}
		}
	}

	public bool IsGamePaused
	{
		get
		{
			return isGamePaused;
		}
		set
		{
			isGamePaused = value;
		}
	}

	// Use this for initialization
	void Start () 
	{
		// Both default to 1, so a fresh install shows ads and can ask for a rating.
		showAds = PlayerPrefs.GetInt ("ShowAds", 1) == 1;
		rememberRatingDialog = PlayerPrefs.GetInt ("RememberRating", 1) == 1;
		// Goes through the property, but with false it only stores the flag and opens nothing.
		ShowRatingDialog = false;


		// isGameReady is still false here, so OnBtnMuteClick ignores any call made while the
		// toggle is set to match the saved state.
		Toggle chkMute = GameObject.FindGameObjectWithTag ("ButtonMute").GetComponent<Toggle>();
		bool mute = PlayerPrefs.GetInt ("Mute", 0) == 1;
		AudioListener.pause = mute;
		chkMute.isOn = mute;

		PanelSplashScreen = GameObject.FindGameObjectWithTag ("SplashScreen");
		lstSplashElements = GameObject.FindGameObjectsWithTag ("SplashElement");

		scoreBehaviour = ScoreCounter.GetComponent<ScoreCounterBehaviour> ();
		scoreBestBehaviour = ScoreBestCounter.GetComponent<ScoreCounterBehaviour> ();

		messagesBehaviour = GameObject.FindGameObjectWithTag ("MessagesDisplay").GetComponent<MessagesBehaviour> ();
		scoreBestBehaviour.Score = PlayerPrefs.GetInt ("PointsBest", 0);

		// Compared with Application.version below; the default "1.0" applies when no version was
		// ever stored.
		lastVersionPanelNewsShowed = PlayerPrefs.GetString ("LastVersionPanelNewsShowed", "1.0");


		// The order of these entries defines the index selectBottle receives.
		lstBottles = new List<Bottle> ();

		//PREFAB	 	INITIAL VALUES	PURCHASED VALUES
		//BottleWater	80		80		
		//BottleCola	75		50	
		//BottleMilk	40		25
		//BottleWine	20		20	
		//BottleBeer	100		100
		//BottleKetchup	85		70
		//BottleOrange	75		50
		//BottlePerfume	90		80
		
		lstBottles.Add (new Bottle ("BottleWater"	, 80, 80, 25));
		lstBottles.Add (new Bottle ("BottleCola"	, 75, 50, 30));
		lstBottles.Add (new Bottle ("BottleMilk"	, 40, 25, 100));
		lstBottles.Add (new Bottle ("BottleWine"	, 20, 20, 60));
		lstBottles.Add (new Bottle ("BottleBeer"	, 100, 100, 50));
		lstBottles.Add (new Bottle ("BottleKetchup"	, 85, 70, 70));
		lstBottles.Add (new Bottle ("BottleOrange"	, 75, 50, 20));
		lstBottles.Add (new Bottle ("BottlePerfume"	, 90, 80, 10));


		// The order of these entries defines the index selectStage receives.
		lstStages = new List<Stage> ();

		lstStages.Add (new Stage ("StgManhattan", "Song1"));
		lstStages.Add (new Stage ("StgGinza", "Song2"));
		lstStages.Add (new Stage ("StgPark", "Song3"));
		lstStages.Add (new Stage ("StgLondon", "SongNight"));

		// The sliders show bottle 0's stats because selectedBottleNumber starts at 0.
		SliderPowerLaunch.Percentage = lstBottles [0].LaunchPower;
		SliderSpinSpeed.Percentage = lstBottles [0].SpinSpeed;
		SliderStability.Percentage = lstBottles [0].Stability;

		RequestInterstitial ();
		RequestBanner ();

		// The game stays paused until a panel is closed or GameStart runs.
		isGamePaused = true;
		// The news panel appears once per app version; OnBtnNewsOkClick stores the version that
		// was shown.
		if (lastVersionPanelNewsShowed != Application.version)
		{
			PanelGameNews.SetActive (true);
			translateNewsWindow ();
		}
		else
		{
			PanelGameSet.SetActive (true);	
		}

		isGameReady = true;
	}

	void  Update() 
	{

		// Escape is also what Unity reports for the Android back button, so that button quits the
		// game.
		if (Input.GetKeyDown(KeyCode.Escape)) 
			GameQuit();
	}
	
	void FixedUpdate()
	{
		// After SplashScreenDisplayTime seconds, alpha drops by 0.05 per physics step, so the fade
		// takes about 20 steps, roughly 0.4 s with Unity's default 0.02 s fixed step.
		if (PanelSplashScreen != null && Time.time >= SplashScreenDisplayTime && splashAlpha > 0)
		{
			Debug.Log ("<color=blue>Time:</color> " + Time.time + " <color=blue>[] SplashScreenDisplayTime:</color> " + SplashScreenDisplayTime);
			splashAlpha -= 0.05f;
			PanelSplashScreen.GetComponent<CanvasRenderer>().SetAlpha(splashAlpha);

			foreach(GameObject go in lstSplashElements)
				go.GetComponent<CanvasRenderer>().SetAlpha(splashAlpha);

			if(splashAlpha <= 0)
			{
				// Once hidden, the splashAlpha > 0 test keeps this block from running again.
				PanelSplashScreen.SetActive (false);
			}
		}
	}

	//Button Start Click
	public void OnBtnStartClick()
	{
		GameStart ();
	}

	//Button Menu Click
	public void OnBtnMenuOpenClick()
	{
		isGamePaused = true;
		PanelGameSet.SetActive (true);
		// The banner is shown only in the menu; GameStart hides it again.
		ShowBanner (true);
	}

	//Button Shop Click
	public void OnBtnShopClick()
	{
		isGamePaused = true;
		PanelShop.SetActive (true);

		//Restore Purchases popup
		if (PlayerPrefs.GetInt ("RestorePurchasesTutorialOk", 0) != 1)
		{
			translateRestorePurchasesTutorialWindow();
		}
	}

	//Button Shop Close Click
	public void OnBtnShopCloseClick()
	{
		PanelShop.SetActive (false);
		isGamePaused = false;
	}

	public void OnBtnRestorePurchasesTutorialOk()
	{
		// GameObject.Find only finds active objects, so this works only while the hint panel is
		// shown.
		GameObject.Find ("pnlRestorePurchasesTutorial").SetActive (false);
		PlayerPrefs.SetInt("RestorePurchasesTutorialOk", 1);

	}

	//Checkbox Mute Click
	public void OnBtnMuteClick()
	{
		if (isGameReady)
		{
			// Flips the global audio pause and saves it so Start can restore it next launch.
			AudioListener.pause = AudioListener.pause ? false : true;
			PlayerPrefs.SetInt ("Mute", AudioListener.pause ? 1 : 0);
		}
	}

	//Button Rate Click
	public void OnBtnRateClick()
	{
		// Opens the store page and never asks again.
		Application.OpenURL ("market://details?id=com.nortevia.bottleflip");
		
		PanelRateDialog.SetActive (false);
		rememberRatingDialog = false;
		PlayerPrefs.SetInt ("RememberRating", 0);

		isGamePaused = false;
	}

	//Button No Remember Click
	public void OnBtnRateRememberClick()
	{
		// "Later" leaves rememberRatingDialog set, so a later qualifying game over asks again.
		PanelRateDialog.SetActive (false);

		isGamePaused = false;
	}

	//Button No Click
	public void OnBtnRateNoClick()
	{
		// Same as rating, but without opening the store.
		PanelRateDialog.SetActive (false);
		rememberRatingDialog = false;
		PlayerPrefs.SetInt ("RememberRating", 0);

		isGamePaused = false;
	}

	//Button News Ok Click
	public void OnBtnNewsOkClick()
	{
		// Stored before closing, so Start skips this panel on later launches of the same version.
		PlayerPrefs.SetString ("LastVersionPanelNewsShowed", Application.version);

		PanelGameNews.SetActive (false);

		//If the opening is the first opening
		if (!newsTriggeredByButton)
		{
			// At launch the player still has to pick a bottle, so the game stays paused behind the
			// selection panel.
			PanelGameSet.SetActive (true);
			isGamePaused = true;
		}
		else
		{
			// Opened from the news button during play, so play resumes.
			isGamePaused = false;
		}
	}

	public void OnBtnNewsVisit()
	{
		Application.OpenURL ("market://details?id=com.nortevia.spinnerfidget3d");
	}

	public void OnBtnNews()
	{
		isGamePaused = true;
		newsTriggeredByButton = true;
		PanelGameNews.SetActive (true);		

		translateNewsWindow ();
	}


	/// <summary>
	/// Restarts with the same bottle and stage.
	/// </summary>
	public void OnGameOverBtnContinueClick()
	{
		PanelGameOver.SetActive (false);
		GameStart ();
	}

	public void OnGameOverBtnChangeClick()
	{
		OnBtnMenuOpenClick ();
		PanelGameOver.SetActive (false);
	}

	//BUTTONS DE GAMESET

	//Method to select bottle
	public void selectBottle(int bottleNumber)
	{
		selectedBottleNumber = bottleNumber;

		SliderPowerLaunch.Percentage = lstBottles [bottleNumber].LaunchPower;
		SliderSpinSpeed.Percentage = lstBottles [bottleNumber].SpinSpeed;
		SliderStability.Percentage = lstBottles [bottleNumber].Stability;
	}

	public void selectStage(int stageNumber)
	{
		selectedStageNumber = stageNumber;
	}

	/// <summary>
	/// Clears the score and removes any Player-tagged bottle, then loads the selected stage and
	/// spawns a fresh bottle.
	/// </summary>
	public void GameStart()
	{
		scoreBehaviour.ResetScore ();
		newRecordMessageShowed = false;

		isGamePaused = false;

		DestroyCurrentBottle ();

		GameObject.FindGameObjectWithTag ("Background").GetComponent<SpriteRenderer> ().sprite = lstStages [selectedStageNumber].getSprite ();

		AudioClip selectedMusic = lstStages [selectedStageNumber].getMusic ();
		// The song restarts only when the stage's track differs from the one playing, so replaying
		// a stage keeps its music going.
		if (currentTrack == null || currentTrack != selectedMusic)
		{
			currentTrack = selectedMusic;

			AudioSource gameMusicAudioSource = GameObject.FindGameObjectWithTag ("GameBehaviour").GetComponent <AudioSource>();
			gameMusicAudioSource.clip = selectedMusic;
			gameMusicAudioSource.Play ();
		}

		Vector3 bottleSpawnPointPosition = GameObject.Find ("BottleSpawnPoint").transform.position;
		Quaternion bottleSpawnPointRotation = GameObject.Find ("BottleSpawnPoint").transform.rotation;

		// The template's transform is set before Instantiate so the clone starts at the spawn
		// point's position and rotation.
		GameObject bottle = lstBottles [selectedBottleNumber].getGameObject ();
		
		bottle.transform.position = bottleSpawnPointPosition;
		bottle.transform.rotation = bottleSpawnPointRotation;

		GameObject BottleInstance = Instantiate (bottle);

		// The camera follows the new bottle instance, not the template.
		Camera.main.GetComponent<CameraFollow> ().setTrackingTarget (BottleInstance.transform);

		PanelGameSet.SetActive (false);
		ShowBanner (false);

		isGamePaused = false;
	}

	public void GameQuit()
	{
		Application.Quit ();
	}

	public void DestroyCurrentBottle()
	{
		// Only the first object tagged "Player" is found and destroyed.
		GameObject player = GameObject.FindGameObjectWithTag ("Player");

		if (player != null)
		{
			Destroy (player);
		}
	}

	/// <summary>
	/// Adds one flip to the score, queues "Cool" for a reverse flip or "Nice" otherwise, and
	/// updates and saves the best score.
	/// </summary>
	public void scoreUp(bool isReverse = false)
	{
		int pointsEarned = 2;

		scoreBehaviour.increaseScore (1);

		//MESSAGES

		if (isReverse)
		{
			messagesBehaviour.EnqueueMessage (Message.Prefabs.Cool ());
			pointsEarned ++;
		}
		else
		{
			messagesBehaviour.EnqueueMessage (Message.Prefabs.Nice ());
		}

		if (scoreBehaviour.Score > 10)
		{
			pointsEarned *= 4;
		}
		else if (scoreBehaviour.Score > 5)
		{
			pointsEarned *= 3;
		}
		else if (scoreBehaviour.Score > 2)
		{
			pointsEarned *= 2;
		}

		//BEST RECORD MESSAGES
		if (scoreBehaviour.Score > scoreBestBehaviour.Score)
		{
			scoreBestBehaviour.Score = scoreBehaviour.Score;
			PlayerPrefs.SetInt("PointsBest",scoreBestBehaviour.Score);

			if (!newRecordMessageShowed)
			{
				messagesBehaviour.EnqueueMessage (Message.Prefabs.NewRecord());
				newRecordMessageShowed = true;
			}
		}
	}

	/// <summary>
	/// Pauses play and opens the game-over panel, translating it after activation so its labels can
	/// be found.
	/// </summary>
	public void showGameOverWindow()
	{
		isGamePaused = true;
		PanelGameOver.SetActive (true);

		translateGameOverWindow ();
	}

	private void translateRateWindow()
	{
		// Only Spanish replaces the texts; any other language keeps the texts set up in the scene.
		if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			GameObject.Find ("txtGameRateTitle").GetComponent<Text> ().text = "Valora Bottle Flip Challenge";
			GameObject.Find ("txtGameRateDesc").GetComponent<Text> ().text = "¡Menudo record!\n¿Te gusta Bottle Flip?\nPor favor, valora la app. ¡Tu opinión es muy importante!";
			GameObject.Find ("btnRate").GetComponentInChildren<Text> ().text = "Valorar";
			GameObject.Find ("btnLater").GetComponentInChildren<Text> ().text = "Más tarde";
			GameObject.Find ("btnRateNo").GetComponentInChildren<Text> ().text = "No, gracias";
		}
	}

	private void translateNewsWindow()
	{
		if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			GameObject.Find ("txtGameNewsTitle").GetComponent<Text> ().text = "¡Nuevo juego de Talnolor!";
			GameObject.Find ("txtGameNewsDesc").GetComponent<Text> ().fontSize = 30;
			GameObject.Find ("txtGameNewsDesc").GetComponent<Text> ().text = "¡Descarga nuestro último juego, Spinner 3D!\nPara relajarse o simplemente matar el rato.\n\nSensación háptica realista y spinners hechos a mano. ¡Y totalmente gratis!\n¡Que empiece el spinning!";
			GameObject.Find ("btnGameNewsOk").GetComponentInChildren<Text> ().text = "Cerrar";
			GameObject.Find ("btnGameNewsVisit").GetComponentInChildren<Text> ().text = "¡Consíguelo ya!";
		}
	}

	public void translateRestorePurchasesTutorialWindow()
	{
		if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			// This label may be inactive or absent, so it is checked before use.
			GameObject description = GameObject.Find ("txtRestorePurchasesTutorialDesc");
			
			if (description != null)
			{
				description.GetComponent<Text> ().text = "Usa este botón para restaurar tus compras anteriores";
			}
			
		}
	}

	private void translateGameOverWindow()
	{
		if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			GameObject.Find ("txtGameOverTitle").GetComponent<Text> ().text = "¡Fin de la partida!";
			GameObject.Find ("txtGameOverDesc").GetComponent<Text> ().text = "Puedes continuar tu partida, o probar con una botella diferente.";
			GameObject.Find ("btnChangeBottle").GetComponentInChildren<Text> ().text = "Cambiar botella";
			GameObject.Find ("btnContinue").GetComponentInChildren<Text> ().text = "Continuar";
		}
	}



	/// <summary>
	/// Runs only while ShowAds holds; it creates a bottom banner and loads it with a request
	/// listing the simulator and test devices.
	/// </summary>
	public void RequestBanner()
	{

		if (ShowAds)
		{
			string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

			// Create a banner at the bottom of the screen.
			AdBanner = new BannerView (adUnitId, AdSize.Banner, AdPosition.Bottom);
			// Create an ad request with test devices.
			AdRequest request = new AdRequest.Builder ()
				.AddTestDevice (AdRequest.TestDeviceSimulator)
					.AddTestDevice ("YOUR_TEST_DEVICE_ID_1") // My test device
					.AddTestDevice ("YOUR_TEST_DEVICE_ID_2") // My test device
					.AddTestDevice ("YOUR_TEST_DEVICE_ID_3") // My test device

					.AddTestDevice ("YOUR_TEST_DEVICE_ID_4") // My test device
					.Build ();
			// Load the banner with the request.
			AdBanner.LoadAd (request);
		}
	}


	/// <summary>
	/// Each call builds a new interstitial, hooks HandleOnInterstitialClosed to its close event and
	/// starts loading it.
	/// </summary>
	public void RequestInterstitial()
	{
		if (ShowAds)
		{
			string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
			
			AdInterstitial = new InterstitialAd (adUnitId);
			
			AdInterstitial.OnAdClosed += HandleOnInterstitialClosed;

			AdRequest request = new AdRequest.Builder ()
				.AddTestDevice (AdRequest.TestDeviceSimulator)
					.AddTestDevice ("YOUR_TEST_DEVICE_ID_1") // My test device
					.AddTestDevice ("YOUR_TEST_DEVICE_ID_2") // My test device
					.AddTestDevice ("YOUR_TEST_DEVICE_ID_3") // My test device
					.AddTestDevice ("YOUR_TEST_DEVICE_ID_4") // My test device
					.Build ();
			AdInterstitial.LoadAd (request);
		}
	}
	
	/// <summary>
	/// Shows the ad at once if it has loaded; otherwise it replaces the ad and goes straight to the
	/// game-over panel, so the flow does not stall.
	/// </summary>
	public void ShowInterstitial()
	{
		if (ShowAds)
		{
			if (AdInterstitial.IsLoaded())
			{
				isGamePaused = true;
				AdInterstitial.Show ();
			}
			else
			{
				AdInterstitial.Destroy ();
				RequestInterstitial ();
				DestroyCurrentBottle ();
				showGameOverWindow ();
			}
		}
	}
	
	/// <summary>
	/// With a loaded ad it removes the bottle, shows the loading panel and waits delaySeconds
	/// before showing the ad. The close handler then hides the panel and opens game over.
	/// </summary>
	public void ShowInterstitial(float delaySeconds)
	{
		if (ShowAds)
		{
			if (AdInterstitial.IsLoaded ()) 
			{
				isGamePaused = true;
				DestroyCurrentBottle();
				PanelLoadingAd.SetActive(true);
				StartCoroutine(ShowInsterstitialDelayedCoroutine(delaySeconds)); 
			}
			else
			{
				AdInterstitial.Destroy ();
				RequestInterstitial ();
				DestroyCurrentBottle ();
				showGameOverWindow ();
			}
		}
	}
	
	private IEnumerator ShowInsterstitialDelayedCoroutine(float seconds) 
	{
		// WaitForSeconds counts scaled game time.
		yield return new WaitForSeconds (seconds); 
		AdInterstitial.Show();
	}
	
	public void ShowBanner(bool showBanner)
	{
		if (ShowAds)
		{
			// The banner is null when ads were off at Start or were switched off later.
			if (AdBanner != null)
			{
				if (showBanner)
				{
					AdBanner.Show();
				}
				else
				{
					AdBanner.Hide ();
				}
			}
		}
	}
	
	/// <summary>
	/// Replaces the closed ad with a freshly requested one for the next game over, then continues
	/// to the game-over panel.
	/// </summary>
	public void HandleOnInterstitialClosed(object sender, System.EventArgs args)
	{
		AdInterstitial.Destroy ();
		RequestInterstitial ();
		PanelLoadingAd.SetActive (false);
		
		showGameOverWindow ();
	}
	


}
