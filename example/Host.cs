// Plays Unity's part for the game's scripts: registers the assets (blank placeholders), builds the
// scene, sends the engine loop's messages and the animation's end event, and runs typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	/// <summary>
	/// Each Frame adds this to Time.time, so 50 frames make one second, and every timing in the
	/// scripts and tests counts in these steps.
	/// </summary>
	public const float FixedStep = 0.02f;
	// a message's animation, at whose end an event sends OnAnimationEnds
	public const float MessageAnimationLength = 1f;

	public readonly GameBehaviour Game;
	public readonly Animator MessageAnimator;
	public readonly List<Tab> Tabs = new List<Tab>();
	/// <summary>
	/// Set by the quitting handler below; Program stops reading commands once it is true.
	/// </summary>
	public bool HasQuit;

	private readonly GameObject splashScreen;
	/// <summary>
	/// Made active inside the hidden shop panel, so State lists it only while the shop is shown.
	/// </summary>
	private readonly GameObject restorePurchasesTutorial;
	// the texts of each window that the game translates
	private readonly Dictionary<GameObject, List<Text>> windowTexts = new Dictionary<GameObject, List<Text>>();

	public Host()
	{
		// The scene is a static list, so clearing it lets a second Host in one process, as in the
		// tests, start empty; Resources keeps its entries, overwritten by name.
		GameObject.Scene.Clear();
		Time.time = 0;
		Application.quitting += () => HasQuit = true;

		foreach (string bottle in new[] { "BottleWater", "BottleCola", "BottleMilk", "BottleWine", "BottleBeer", "BottleKetchup", "BottleOrange", "BottlePerfume" })
		{
			// Resources.Add takes each prefab out of the scene, so no Player-tagged object is
			// found until the game instantiates one, which keeps the tag.
			Resources.Add(new GameObject(bottle) { tag = "Player" });
		}
		foreach (string sprite in new[] { "StgManhattan", "StgGinza", "StgPark", "StgLondon" })
		{
			Resources.Add(new Sprite { name = sprite });
		}
		foreach (string clip in new[] { "Song1", "Song2", "Song3", "SongNight", "SfxNice", "SfxAirHorns", "SfxClaps" })
		{
			Resources.Add(new AudioClip { name = clip });
		}

		GameObject game = new GameObject("GameBehaviour") { tag = "GameBehaviour" };
		game.AddComponent<AudioSource>();
		Game = game.AddComponent<GameBehaviour>();

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		// CameraFollow copies only x and y, so with a bottle at the spawn point the camera sits at
		// (0, -3, -10).
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollow>();

		new GameObject("BottleSpawnPoint").transform.position = new Vector3(0, -3, 0);
		new GameObject("Background") { tag = "Background" }.AddComponent<SpriteRenderer>();
		new GameObject("chkMute") { tag = "ButtonMute" }.AddComponent<Toggle>();

		splashScreen = new GameObject("pnlSplashScreen") { tag = "SplashScreen" };
		splashScreen.AddComponent<CanvasRenderer>();
		new GameObject("imgSplashLogo") { tag = "SplashElement" }.AddComponent<CanvasRenderer>();

		GameObject messages = new GameObject("txtMessage") { tag = "MessagesDisplay" };
		messages.AddComponent<Text>();
		messages.AddComponent<Outline>();
		MessageAnimator = messages.AddComponent<Animator>();
		messages.AddComponent<AudioSource>();
		messages.AddComponent<MessagesBehaviour>();

		Game.PanelGameSet = Panel("pnlGameSet");
		Game.PanelRateDialog = Panel("pnlRateDialog", "txtGameRateTitle", "txtGameRateDesc", "btnRate", "btnLater", "btnRateNo");
		Game.PanelGameNews = Panel("pnlGameNews", "txtGameNewsTitle", "txtGameNewsDesc", "btnGameNewsOk", "btnGameNewsVisit");
		Game.PanelShop = Panel("pnlShop");
		Game.PanelGameOver = Panel("pnlGameOver", "txtGameOverTitle", "txtGameOverDesc", "btnChangeBottle", "btnContinue");
		Game.PanelLoadingAd = Panel("pnlLoadingAd");
		restorePurchasesTutorial = Panel("pnlRestorePurchasesTutorial", "txtRestorePurchasesTutorialDesc");
		restorePurchasesTutorial.SetActive(true);

		// the buttons that the scene wires to the game's methods
		foreach (string wire in new[] { "btnRate:OnBtnRateClick", "btnLater:OnBtnRateRememberClick", "btnRateNo:OnBtnRateNoClick", "btnGameNewsOk:OnBtnNewsOkClick", "btnGameNewsVisit:OnBtnNewsVisit", "btnChangeBottle:OnGameOverBtnChangeClick", "btnContinue:OnGameOverBtnContinueClick", "btnRestorePurchasesTutorialOk:OnBtnRestorePurchasesTutorialOk" })
		{
			string[] names = wire.Split(':');
			(GameObject.Find(names[0]) ?? new GameObject(names[0])).AddComponent<Button>().onClick.AddListener(() => game.SendMessage(names[1]));
		}

		Game.SliderPowerLaunch = StatSlider("sldPowerLaunch");
		Game.SliderSpinSpeed = StatSlider("sldSpinSpeed");
		Game.SliderStability = StatSlider("sldStability");
		Game.ScoreCounter = ScoreCounter("txtScore");
		Game.ScoreBestCounter = ScoreCounter("txtScoreBest");

		TabGroup tabGroup = new GameObject("tabGroup").AddComponent<TabGroup>();
		tabGroup.TabList = new List<Button>();
		foreach (string name in new[] { "Bottles", "Stages" })
		{
			Button button = new GameObject("tab" + name).AddComponent<Button>();
			Tab tab = button.gameObject.AddComponent<Tab>();
			tab.ColorTabNormal = new Color(0.5f, 0.5f, 0.5f, 1);
			tab.ColorTabSelected = Color.green;
			tab.TabView = new GameObject("view" + name);
			tab.TabGroup = tabGroup;
			tabGroup.TabList.Add(button);
			Tabs.Add(tab);
		}
	}

	/// <summary>
	/// The panel starts hidden; its texts are separate active objects, not tied to it, kept in
	/// windowTexts so State prints them while the panel shows.
	/// </summary>
	private GameObject Panel(string name, params string[] texts)
	{
		GameObject panel = new GameObject(name);
		panel.SetActive(false);
		windowTexts[panel] = texts.Select(text => new GameObject(text).AddComponent<Text>()).ToList();
		return panel;
	}

	private static StatSliderBehaviour StatSlider(string name)
	{
		GameObject slider = new GameObject(name);
		StatSliderBehaviour behaviour = slider.AddComponent<StatSliderBehaviour>();
		behaviour.StatSlider = slider.AddComponent<Slider>();
		behaviour.StatSliderFill = slider.AddComponent<Image>();
		return behaviour;
	}

	/// <summary>
	/// The CanvasRenderer is added before ScoreAnimation so that ScoreAnimation's Start finds it.
	/// </summary>
	private static Text ScoreCounter(string name)
	{
		GameObject counter = new GameObject(name);
		GameObject effect = new GameObject(name + "UpEffect");
		effect.AddComponent<CanvasRenderer>();
		effect.AddComponent<ScoreAnimation>();
		counter.AddComponent<ScoreCounterBehaviour>().ScoreUpEffect = effect.AddComponent<Image>();
		Text text = counter.AddComponent<Text>();
		text.text = "0";
		return text;
	}

	private static void Send(string message)
	{
		// ToList takes a snapshot, so handlers may create or destroy objects; a new object gets no
		// message until the next Send.
		foreach (GameObject go in GameObject.Scene.ToList())
		{
			go.SendMessage(message);
		}
	}

	// Awake for all, then Start for all with GameBehaviour last, as the script execution order sets
	public void Launch()
	{
		Send("Awake");
		// The snapshot leaves out the game object so it gets Start once, after every other object.
		foreach (GameObject go in GameObject.Scene.Where(go => go != Game.gameObject).ToList())
		{
			go.SendMessage("Start");
		}
		Game.gameObject.SendMessage("Start");
	}

	/// <summary>
	/// Time moves first so that Update and coroutine waits see the new time; the pressed key is
	/// cleared last so it counts in one frame only.
	/// </summary>
	public void Frame()
	{
		Time.time += FixedStep;
		Send("FixedUpdate");
		Send("Update");
		Send("RunCoroutines");
		// Clearing Trigger makes the end event fire once; a trigger set at time 2.00 ends on the
		// first frame at or past 3.00.
		if (MessageAnimator.Trigger != null && Time.time - MessageAnimator.TriggerTime >= MessageAnimationLength)
		{
			MessageAnimator.Trigger = null;
			MessageAnimator.gameObject.SendMessage("OnAnimationEnds");
		}
		Input.KeyDown = KeyCode.None;
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Frame();
		}
	}

	// one typed command, followed by one frame
	public void Run(string line)
	{
		// Extra spaces give no empty words; a blank line runs no frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		string[] arguments = words.Skip(1).ToArray();
		// The first public method declared on GameBehaviour itself with that name that can take
		// this many arguments: no more required parameters than arguments and no fewer parameters
		// in all.
		MethodInfo method = typeof(GameBehaviour).GetMethods().FirstOrDefault(m => m.Name == words[0] && m.DeclaringType == typeof(GameBehaviour) && m.GetParameters().Length >= arguments.Length && m.GetParameters().Count(p => !p.IsOptional) <= arguments.Length);
		PropertyInfo property = typeof(GameBehaviour).GetProperty(words[0]);
		// The built-in words win over game members of the same name; frames, key and click read a
		// second word and throw without one, which Program prints as an error.
		if (words[0] == "frames")
		{
			Frames(int.Parse(words[1]));
		}
		else if (words[0] == "state")
		{
			Console.Write(State());
		}
		else if (words[0] == "key")
		{
			// The frame run after the chain delivers this key to Update, then clears it.
			Input.KeyDown = Enum.Parse<KeyCode>(words[1]);
		}
		else if (words[0] == "click" && GameObject.Find(words[1])?.GetComponent<Button>() is Button button)
		{
			button.onClick.Invoke();
		}
		else if (method != null)
		{
			ParameterInfo[] parameters = method.GetParameters();
			// Arguments convert to the parameter types with the invariant culture; missing
			// trailing ones take their declared defaults, and text that won't convert throws.
			object[] values = parameters.Select((p, i) => i < arguments.Length ? Convert.ChangeType(arguments[i], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
			// DoNotWrapExceptions lets the game's own exception, not a TargetInvocationException,
			// reach Program's catch and message.
			method.Invoke(Game, BindingFlags.DoNotWrapExceptions, null, values, null);
		}
		else if (property != null && property.CanWrite && arguments.Length == 1)
		{
			property.SetValue(Game, Convert.ChangeType(arguments[0], property.PropertyType, CultureInfo.InvariantCulture));
		}
		else
		{
			Console.WriteLine("Nothing is named so: " + line);
			return;
		}
		Frame();
	}

	// what a player would see
	public string State()
	{
		GameObject[] panels = { splashScreen, Game.PanelGameSet, Game.PanelRateDialog, Game.PanelGameNews, Game.PanelShop, Game.PanelGameOver, Game.PanelLoadingAd };
		List<GameObject> shown = panels.Where(panel => panel.activeSelf).ToList();
		if (Game.PanelShop.activeSelf && restorePurchasesTutorial.activeSelf)
		{
			shown.Add(restorePurchasesTutorial);
		}
		string state = "panels: " + string.Join(", ", shown.Select(panel => panel != splashScreen ? panel.name : panel.name + " (alpha " + panel.GetComponent<CanvasRenderer>().GetAlpha().ToString("0.00", CultureInfo.InvariantCulture) + ")")) + "\n";
		// Texts the game never set are null and skipped; newlines become spaces so each stays on
		// one line.
		foreach (Text text in shown.Where(windowTexts.ContainsKey).SelectMany(panel => windowTexts[panel]).Where(text => text.text != null))
		{
			state += "  " + text.gameObject.name + ": " + text.text.Replace("\n", " ") + "\n";
		}
		Tab selectedTab = Tabs.FirstOrDefault(tab => tab.TabView.activeSelf);
		AudioSource music = Game.GetComponent<AudioSource>();
		// The first active Player-tagged object, an instantiated bottle, since the prefabs are out
		// of the scene.
		GameObject bottle = GameObject.FindGameObjectWithTag("Player");
		Vector3 camera = Camera.main.transform.position;
		state += "score: " + Game.ScoreCounter.text + ", best: " + Game.ScoreBestCounter.text + "\n";
		state += "sliders: power " + Game.SliderPowerLaunch.StatSlider.value + ", spin " + Game.SliderSpinSpeed.StatSlider.value + ", stability " + Game.SliderStability.StatSlider.value + "\n";
		state += "tab: " + (selectedTab != null ? selectedTab.TabView.name : "none") + "\n";
		state += "background: " + GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite?.name + "\n";
		state += "music: " + music.clip?.name + (music.isPlaying ? " (playing)" : "") + "\n";
		state += "bottle: " + (bottle != null ? bottle.name + " at " + Position(bottle.transform.position) : "none") + "\n";
		state += "camera: " + Position(camera) + "\n";
		state += "message: " + (MessageAnimator.Trigger != null ? MessageAnimator.GetComponent<Text>().text + " (" + MessageAnimator.Trigger + ")" : "none") + "\n";
		state += "paused: " + Game.IsGamePaused + ", muted: " + AudioListener.pause + "\n";
		return state;
	}

	private static string Position(Vector3 position)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", position.x, position.y, position.z);
	}
}
