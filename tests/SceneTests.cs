/*
 * Drives the whole game through a Host, one test per behaviour: start-up and what the next start
 * restores, the splash fade, quitting, bottle and stage choice, scoring and its messages, game
 * overs with ads and rating, news, menu, shop, tabs, mute, ads off and Spanish texts. Results are
 * read from the scene and the captured console, with time counted in frames of 0.02 s.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// what the game does, each through the scene that the example builds
public class SceneTests : DataFolderTests
{
	private readonly StringWriter output = new StringWriter();

	/// <summary>
	/// AudioListener.pause and the culture are static and outlive a test, so they are reset here;
	/// the console is captured to check the lines printed by the ads and OpenURL.
	/// </summary>
	public SceneTests()
	{
		Environment.SetEnvironmentVariable("GAME_VERSION", "1.1");
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		AudioListener.pause = false;
		Console.SetOut(output);
	}

	private static Host Launch()
	{
		Host host = new Host();
		host.Launch();
		return host;
	}

	private static bool Shows(string name)
	{
		// Find returns only active objects, so this tells whether a window is shown.
		return GameObject.Find(name) != null;
	}

	private static float[] SliderValues(Host host)
	{
		return new[] { host.Game.SliderPowerLaunch, host.Game.SliderSpinSpeed, host.Game.SliderStability }.Select(slider => slider.StatSlider.value).ToArray();
	}

	private static GameObject Bottle()
	{
		return GameObject.FindGameObjectWithTag("Player");
	}

	[Fact]
	public void LaunchShowsTheNewsOnceAVersionAndRestoresWhatTheLastStartSaved()
	{
		Host first = Launch();
		Assert.True(Shows("pnlGameNews") && !Shows("pnlGameSet") && first.Game.IsGamePaused);
		Assert.Contains("Ad: banner loaded", output.ToString());
		Assert.Contains("Ad: interstitial loaded", output.ToString());
		first.Run("OnBtnMuteClick");
		first.Run("OnBtnStartClick");
		first.Run("scoreUp");
		first.Run("OnBtnNewsOkClick");

		// Unmuting here means the second start's pause can only come from the Mute preference the
		// first start saved in this test's folder.
		AudioListener.pause = false;
		Host second = Launch();
		second.Frames(100);
		Assert.True(Shows("pnlGameSet") && !Shows("pnlGameNews") && second.Game.IsGamePaused);
		Assert.True(AudioListener.pause && GameObject.Find("chkMute").GetComponent<Toggle>().isOn);
		Assert.Equal("1", second.Game.ScoreBestCounter.text);
		Assert.Equal(new float[] { 80, 80, 25 }, SliderValues(second));
	}

	[Fact]
	public void TheSplashScreenFadesOutAfterItsTime()
	{
		Host host = Launch();
		// 149 frames are 2.98 s and the splash is still fully opaque; by 3.18 s it and its logo
		// are part faded, and by 3.58 s the panel is hidden.
		host.Frames(149);
		Assert.Equal(1, GameObject.Find("pnlSplashScreen").GetComponent<CanvasRenderer>().GetAlpha());
		host.Frames(10);
		Assert.InRange(GameObject.Find("pnlSplashScreen").GetComponent<CanvasRenderer>().GetAlpha(), 0.1f, 0.9f);
		Assert.InRange(GameObject.Find("imgSplashLogo").GetComponent<CanvasRenderer>().GetAlpha(), 0.1f, 0.9f);
		host.Frames(20);
		Assert.False(Shows("pnlSplashScreen"));
	}

	[Fact]
	public void EscapeQuits()
	{
		Host host = Launch();
		host.Frame();
		Assert.False(host.HasQuit);
		// The key is held for the frame that Run adds; HasQuit turns true only through
		// Application.Quit raising quitting.
		host.Run("key Escape");
		Assert.True(host.HasQuit);
	}

	[Fact]
	public void ChoosingABottleStepsTheSlidersToItsStatsFromRedToGreen()
	{
		Host host = Launch();
		host.Run("selectBottle 4");
		host.Frames(100);
		Assert.Equal(new float[] { 100, 100, 50 }, SliderValues(host));
		Assert.Equal(Color.green, host.Game.SliderPowerLaunch.StatSliderFill.color);
		// At 50 the stability fill is halfway between red and green, (0.5, 0.5, 0, 1), while a
		// full slider is pure green.
		Assert.Equal(new Color(0.5f, 0.5f, 0, 1), host.Game.SliderStability.StatSliderFill.color);
	}

	[Fact]
	public void StartingAGameSetsTheStageAndReplacesTheBottleThatTheCameraFollows()
	{
		Host host = Launch();
		host.Run("selectStage 2");
		host.Run("OnBtnStartClick");
		AudioSource music = host.Game.GetComponent<AudioSource>();
		Assert.Equal("StgPark", GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(music.clip.name == "Song3" && music.isPlaying);
		Assert.True(!Shows("pnlGameSet") && !host.Game.IsGamePaused);
		Assert.Contains("Ad: banner hidden", output.ToString());
		// The camera is on the new bottle at the spawn point (0, -3, 0), keeping its z of -10.
		Assert.Equal(new Vector3(0, -3, -10), Camera.main.transform.position);

		music.Stop();
		host.Run("selectBottle 1");
		host.Run("OnBtnStartClick");
		// Music stopped by hand stays stopped when a game starts again.
		Assert.False(music.isPlaying);
		// Single proves the first bottle was destroyed; the clone takes the prefab's name plus
		// (Clone) from Instantiate.
		Assert.Equal("BottleCola(Clone)", GameObject.FindGameObjectsWithTag("Player").Single().name);
		Bottle().transform.position = new Vector3(2, 5, 0);
		host.Frame();
		Assert.Equal(new Vector3(2, 5, -10), Camera.main.transform.position);
	}

	[Fact]
	public void ScoringCountsWithItsEffectAndSavesANewBestWithOneRecordMessageAGame()
	{
		Host host = Launch();
		host.Run("OnBtnStartClick");
		host.Run("scoreUp");
		CanvasRenderer effect = GameObject.Find("txtScoreUpEffect").GetComponent<CanvasRenderer>();
		// Run already ran one frame, so 9 more make 10 steps of 0.05, alpha 0.5; it tops out at 1
		// after 20 steps and is back at 0 after 20 more.
		host.Frames(9);
		Assert.Equal(0.5f, effect.GetAlpha(), 3);
		host.Frames(10);
		Assert.Equal(1, effect.GetAlpha());
		host.Frames(20);
		Assert.Equal(0, effect.GetAlpha());

		host.Run("scoreUp");
		Assert.Equal("2", host.Game.ScoreCounter.text);
		Assert.Equal("2", host.Game.ScoreBestCounter.text);
		Assert.Equal(2, PlayerPrefs.GetInt("PointsBest", 0));
		string[] shown = Enumerable.Range(0, 3).Select(i =>
		{
			// Sampling once a second, the length of a message animation, shows New Record! only
			// once in the game, then Nice!.
			host.Frames(50);
			return host.MessageAnimator.GetComponent<Text>().text;
		}).ToArray();
		Assert.Equal(new[] { "New Record!", "Nice!", "Nice!" }, shown);
	}

	[Fact]
	public void MessagesShowOneAtATimeWithTheirLookAndSound()
	{
		Host host = Launch();
		host.Run("OnBtnStartClick");
		host.Run("scoreUp true");
		Text text = host.MessageAnimator.GetComponent<Text>();
		AudioSource sound = host.MessageAnimator.GetComponent<AudioSource>();
		Assert.Equal("Cool!!", text.text);
		// Cool!! takes its own text colour with alpha 0, and a half-transparent black outline.
		Assert.Equal(new Color(0x27 / 255f, 1, 0xED / 255f, 0), text.color);
		Assert.Equal(new Color(0, 0, 0, 0x7F / 255f), host.MessageAnimator.GetComponent<Outline>().effectColor);
		Assert.Equal("FadeInShakeFadeOut", host.MessageAnimator.Trigger);
		Assert.True(sound.clip.name == "SfxAirHorns" && sound.isPlaying);

		// After 41 frames, under a second since the message began, Cool!! remains; by 56 its
		// animation has ended and the queued New Record! follows with its own sound.
		host.Frames(40);
		Assert.Equal("Cool!!", text.text);
		host.Frames(15);
		Assert.Equal("New Record!", text.text);
		Assert.Equal("SfxClaps", sound.clip.name);
	}

	[Fact]
	public void GameOversShowTheInterstitialEveryXthTimeAndTheRateDialogAfterAGoodScore()
	{
		Host host = Launch();
		host.Run("OnBtnStartClick");
		host.Run("scoreUp");
		host.Run("GameOvers 1");
		Assert.False(Shows("pnlRateDialog"));
		host.Run("showGameOverWindow");
		Assert.True(Shows("pnlGameOver") && host.Game.IsGamePaused);
		host.Run("OnGameOverBtnContinueClick");
		Assert.True(!Shows("pnlGameOver") && Bottle() != null && !host.Game.IsGamePaused);

		host.Run("scoreUp");
		host.Run("scoreUp");
		host.Run("scoreUp");
		// After three more points this game over brings the rating dialog; the loading panel shows
		// first and the interstitial only after frames pass, closing at once and leaving the game
		// over window.
		host.Run("GameOvers 5");
		Assert.Equal("0", host.Game.ScoreCounter.text);
		Assert.True(Shows("pnlRateDialog") && Shows("pnlLoadingAd") && Bottle() == null);
		Assert.DoesNotContain("interstitial shown", output.ToString());
		host.Frames(100);
		Assert.Contains("Ad: interstitial shown", output.ToString());
		Assert.True(Shows("pnlGameOver") && !Shows("pnlLoadingAd"));

		host.Run("OnGameOverBtnChangeClick");
		Assert.True(!Shows("pnlGameOver") && Shows("pnlGameSet"));
	}

	[Fact]
	public void TheRateDialogOpensTheStoreOrAsksLaterOrStopsAsking()
	{
		Host host = Launch();
		// Later hides the dialog and resumes; after Rate the dialog does not show again in this
		// run.
		host.Run("ShowRatingDialog true");
		host.Run("click btnLater");
		Assert.True(!Shows("pnlRateDialog") && !host.Game.IsGamePaused);
		host.Run("ShowRatingDialog true");
		host.Run("click btnRate");
		Assert.Contains("Open URL: market://details?id=com.nortevia.bottleflip", output.ToString());
		host.Run("ShowRatingDialog true");
		Assert.False(Shows("pnlRateDialog"));

		// Setting RememberRating to 1 before a new launch lets the dialog show again; No stores 0,
		// and the next launch keeps it hidden.
		PlayerPrefs.SetInt("RememberRating", 1);
		host = Launch();
		host.Run("ShowRatingDialog true");
		host.Run("click btnRateNo");
		Assert.Equal(0, PlayerPrefs.GetInt("RememberRating", 1));
		host = Launch();
		host.Run("ShowRatingDialog true");
		Assert.False(Shows("pnlRateDialog"));
	}

	[Fact]
	public void TheNewsLeadToTheMenuTheFirstTimeAndResumeWhenOpenedByButton()
	{
		Host host = Launch();
		host.Run("click btnGameNewsVisit");
		Assert.Contains("Open URL: market://details?id=com.nortevia.spinnerfidget3d", output.ToString());
		host.Run("click btnGameNewsOk");
		Assert.True(!Shows("pnlGameNews") && Shows("pnlGameSet") && host.Game.IsGamePaused);
		Assert.Equal("1.1", PlayerPrefs.GetString("LastVersionPanelNewsShowed", ""));

		host.Run("OnBtnStartClick");
		// Opened by button during play, the news' Ok resumes the game instead of opening the menu.
		host.Run("OnBtnNews");
		Assert.True(Shows("pnlGameNews") && host.Game.IsGamePaused);
		host.Run("OnBtnNewsOkClick");
		Assert.True(!Shows("pnlGameNews") && !Shows("pnlGameSet") && !host.Game.IsGamePaused);
	}

	[Fact]
	public void TheMenuPausesAndShowsTheBanner()
	{
		Host host = Launch();
		host.Run("OnBtnStartClick");
		host.Run("OnBtnMenuOpenClick");
		Assert.True(Shows("pnlGameSet") && host.Game.IsGamePaused);
		Assert.Contains("Ad: banner shown", output.ToString());
	}

	[Fact]
	public void TheShopOpensAndClosesAndRemembersTheRestorePurchasesTutorial()
	{
		Host host = Launch();
		host.Run("OnBtnShopClick");
		Assert.True(Shows("pnlShop") && Shows("pnlRestorePurchasesTutorial") && host.Game.IsGamePaused);
		host.Run("click btnRestorePurchasesTutorialOk");
		Assert.False(Shows("pnlRestorePurchasesTutorial"));
		Assert.Equal(1, PlayerPrefs.GetInt("RestorePurchasesTutorialOk", 0));
		host.Run("OnBtnShopCloseClick");
		Assert.True(!Shows("pnlShop") && !host.Game.IsGamePaused);
	}

	[Fact]
	public void TabsStartOnTheMarkedOneElseTheFirstAndAClickShowsOneView()
	{
		Host host = new Host();
		// Marked before Launch so it is in place when Awake and Start are sent; without a mark, as
		// in the later Launch, the first tab is chosen.
		host.Tabs[1].Selected = true;
		host.Launch();
		Assert.True(Shows("viewStages") && !Shows("viewBottles"));
		Assert.Equal(Color.green, GameObject.Find("tabStages").GetComponent<Button>().colors.normalColor);
		host.Run("click tabBottles");
		Assert.True(Shows("viewBottles") && !Shows("viewStages"));
		Assert.Equal(Color.green, GameObject.Find("tabBottles").GetComponent<Button>().colors.highlightedColor);
		Assert.Equal(host.Tabs[1].ColorTabNormal, GameObject.Find("tabStages").GetComponent<Button>().colors.normalColor);

		Launch();
		Assert.True(Shows("viewBottles") && !Shows("viewStages"));
	}

	[Fact]
	public void MuteTogglesOnceLaunchedAndIsSaved()
	{
		Host host = new Host();
		// Before Launch, Awake and Start haven't run, so this click leaves the pause unchanged.
		host.Game.OnBtnMuteClick();
		Assert.False(AudioListener.pause);
		host.Launch();
		host.Run("OnBtnMuteClick");
		Assert.True(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("Mute", 0));
		host.Run("OnBtnMuteClick");
		Assert.False(AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("Mute", 1));
	}

	[Fact]
	public void TurningAdsOffDestroysThemAndNoAdShowsAfter()
	{
		Host host = Launch();
		host.Run("ShowAds false");
		Assert.Contains("Ad: banner destroyed", output.ToString());
		Assert.Contains("Ad: interstitial destroyed", output.ToString());
		host.Run("OnBtnMenuOpenClick");
		host.Run("GameOvers 5");
		host.Frames(100);
		Assert.False(Shows("pnlLoadingAd"));

		output.GetStringBuilder().Clear();
		// With ShowAds false saved, a new launch loads no ads and prints nothing.
		Launch();
		Assert.Equal("", output.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("ShowAds", 1));
	}

	[Fact]
	public void WindowsTakeTheirSpanishTexts()
	{
		// Application.systemLanguage reads the UI culture, so es-ES makes the game pick Spanish.
		CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
		Host host = Launch();
		Assert.Equal("¡Nuevo juego de Talnolor!", GameObject.Find("txtGameNewsTitle").GetComponent<Text>().text);
		host.Run("ShowRatingDialog true");
		Assert.Equal("Valorar", GameObject.Find("btnRate").GetComponent<Text>().text);
		host.Run("showGameOverWindow");
		Assert.Equal("Continuar", GameObject.Find("btnContinue").GetComponent<Text>().text);
		host.Run("OnBtnShopClick");
		Assert.Equal("Usa este botón para restaurar tus compras anteriores", GameObject.Find("txtRestorePurchasesTutorialDesc").GetComponent<Text>().text);
	}
}
