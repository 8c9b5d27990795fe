using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scene "Menu": camera, the eight menu panes, the windows over them, the store, music and
/// banner, and MMControl last, whose Awake opens the first pane. World units: the camera sees
/// x within ±71 and y from 0 to 80, looking along z: nearest the fader (z 1), then the unlock
/// notification (z 360, where AchievementPrefab puts it), the windows (z 370), the panes (z 380)
/// and the backdrop. Panes and windows start inactive; showing one activates it.
/// </summary>
public static class MenuScene
{
	private static WindowManager manager;
	private static List<MMButton> menuButtons;

	public static void Build()
	{
		menuButtons = new List<MMButton>();

		GameObject camObject = SceneKit.Obj("Main Camera", null, 0, 40, 0);
		camObject.tag = "MainCamera";
		Camera cam = camObject.AddComponent<Camera>();
		cam.orthographicSize = 40;
		STouchSCamController touches = camObject.AddComponent<STouchSCamController>();
		touches.cam = cam;
		// The unlock notification moves to the Default layer in this scene, so that is the layer
		// touched; the panes lie beyond the controller's default reach of 100.
		touches.layerMask = 1 << LayerMask.NameToLayer("Default");
		touches.distance = 1000;

		// The animated backdrop: four frames side by side in one texture.
		GameObject background = Sprite("Background", null, 0, 40, 400, 142, 80);
		AnimatedTextureExtendedUV frames = background.AddComponent<AnimatedTextureExtendedUV>();
		frames.rowCount = 1;
		frames.fps = 4;

		GameObject audio = SceneKit.Obj("Audio", null);
		AudioSource bgm = audio.AddComponent<AudioSource>();
		bgm.volume = 1;
		audio.AddComponent<MMAudio>().bgm = bgm;

		GameObject banner = Sprite("Banner", null, 0, 4, 390, 48, 7);
		RotatingBannerAd ad = banner.AddComponent<RotatingBannerAd>();
		ad.bannerMaterial = banner.renderer.sharedMaterial;
		ad.adTextures = new[] { new Texture2D(1, 1) { name = "BannerAd1" }, new Texture2D(1, 1) { name = "BannerAd2" }, new Texture2D(1, 1) { name = "BannerAd3" } };

		// StoreBinding sends its answers to the object of this name.
		StoreController store = SceneKit.Obj("StoreController", null).AddComponent<StoreController>();
		manager = SceneKit.Obj("_WindowManager", null).AddComponent<WindowManager>();

		PickGameMode[] pads;
		Panes panes = new Panes
		{
			main = MainPaneOf(store, out pads),
			nationPick = NationPick(),
			champGroup = Group(),
			champLadder = Ladder(),
			champLoad = Resume(),
			champWon = Won(),
			champEliminated = Eliminated(),
			challengePane = Challenges()
		};
		Windows();

		// Last, so its Awake (which opens the first pane) runs after all the others; the panes and
		// buttons that call it get it here.
		GameObject root = SceneKit.Obj("_MMControl", null);
		MMControl control = root.AddComponent<MMControl>();
		control.fader = SceneKit.Quad("Fader", root, 0, 40, 1, 142, 80);
		control.faderLoadingText = SceneKit.Text("Loading", root, 56, 6, "Loading...").gameObject;
		control.faderLoadingText.SetActive(false);
		control.panes = panes;
		control.windowManager = manager;
		manager.control = control;
		foreach (MMPane pane in new MMPane[] { panes.main, panes.nationPick, panes.champGroup, panes.champLadder, panes.champLoad, panes.champWon, panes.champEliminated, panes.challengePane }) pane.control = control;
		foreach (MMButton button in menuButtons) button.control = control;
		foreach (PickGameMode pad in pads) pad.menuPanes = control;
	}

	/// <summary>
	/// The eight game-mode pads (their background's scale is the touch size), the player model, the
	/// corner buttons and the nation and tutorial buttons.
	/// </summary>
	private static MainPane MainPaneOf(StoreController store, out PickGameMode[] pads)
	{
		GameObject root = Pane("MainPane");
		MainPane pane = root.AddComponent<MainPane>();
		ButtonsGlowController glow = root.AddComponent<ButtonsGlowController>();
		pane.model = Sprite("Model", root, -58, 38, 0, 10, 30);
		pane.modelRenderer = pane.model.renderer;
		Sprite("Globe", root, -58, 18, 0, 6, 6).AddComponent<RotateForever>().speed = new Vector3(0, 1, 0);
		pane.singleBar = Sprite("TitleBar", root, 0, 60, 1, 100, 6);
		SceneKit.Text("Title", root, 0, 60, "Pick a game");

		string[] names = { "Training", "Championship", "OnlyBalls", "OnlyTime", "BallsAndTime", "SimonSays", "KeepUp", "EndlessMelody" };
		LevelMode[] modes = { LevelMode.Training, LevelMode.Championship, LevelMode.OnlyBallsMode, LevelMode.OnlyTimeMode, LevelMode.BallsAndTimeMode, LevelMode.SimonSays, LevelMode.KeepUp, LevelMode.EndlessMelody };
		GameObject group = SceneKit.Obj("Modes", root);
		pads = new PickGameMode[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			GameObject pad = SceneKit.Obj(names[i], group, -33 + 22 * (i % 4), 44 - 16 * (i / 4));
			pad.AddComponent<BoxCollider>().size = new Vector3(18, 12, 1);
			PickGameMode mode = pad.AddComponent<PickGameMode>();
			mode.levelMode = modes[i];
			mode.nextAction = i == 0 ? "TrainingAction" : i == 1 ? "ChampAction" : "ChallengeAction";
			mode.control = glow;
			mode.background = Sprite("Background", pad, 0, 0, 0.1f, 18, 12).transform;
			mode.glow = Sprite("Glow", pad, 0, 0, 0.2f, 19, 13);
			SceneKit.Text("Label", pad, 0, 1, names[i]);
			mode.buyText = SceneKit.Text("Buy", pad, 0, -3, "Buy").gameObject;
			mode.buyText.SetActive(false);
			pads[i] = mode;
		}
		glow.control = pane;
		glow.gameModes = pads;
		glow.storeController = store;
		pane.gameModes = pads.Select(p => p.gameObject).ToArray();

		pane.changeNation = ControlButton("ChangeNation", root, -58, 8, 14, 6, "NationPickAction");
		// Shop and Rate come third and fourth: MainPane hides those two under noAds.
		pane.cornerButtons = new[]
		{
			ButtonTo("Options", root, -62, 72, 8, 8, manager, "ShowOptions"),
			ButtonTo("Achievements", root, -50, 72, 8, 8, manager, "ShowAchievements"),
			ControlButton("Shop", root, 50, 72, 8, 8, "ShopOption"),
			ControlButton("Rate", root, 62, 72, 8, 8, "RateApp")
		};
		ButtonTo("Tutorial", root, 58, 8, 14, 6, manager, "ShowTutorialPrompt");
		return pane;
	}

	/// <summary>
	/// A 4×4 page of flags (five pages in all), page dots, the pulsing markers, the arrows and
	/// swipe area, the model in the chosen kit and the next button.
	/// </summary>
	private static NationPickPane NationPick()
	{
		GameObject root = Pane("NationPick");
		NationPickPane pane = root.AddComponent<NationPickPane>();
		pane.wholeFrameBG = Sprite("FrameBackground", root, 0, 40, 6, 142, 60);
		pane.whiteFrame = Sprite("Frame", root, 0, 40, 5, 72, 56);
		pane.barUp = Sprite("BarUp", root, 0, 74, 1, 142, 8);
		pane.chooseCountryLabel = SceneKit.Text("ChooseCountry", root, 0, 74, "Choose your country").gameObject;
		pane.barDown = Sprite("BarDown", root, 0, 4, 1, 142, 8);
		pane.poweredBy = Sprite("PoweredBy", root, -56, 4, 0, 20, 4);

		GameObject flags = SceneKit.Obj("Flags", root);
		NationPickPages pages = flags.AddComponent<NationPickPages>();
		pages.control = pane;
		pane.nationPages = pages;
		pages.nationPicks = new NationPicker[16];
		for (int i = 0; i < 16; i++)
		{
			NationPicker flag = SceneKit.Quad(string.Format("Flag{0:00}", i), flags, -24 + 16 * (i % 4), 60 - 13 * (i / 4), 0, 12, 9).AddComponent<NationPicker>();
			flag.control = pages;
			flag.nationNum = i;
			pages.nationPicks[i] = flag;
		}
		pages.playerNationIndicator = Indicator("PlayerMarker", root, 14, 11);
		pages.opponentNationIndicator = Indicator("OpponentMarker", root, 14, 11);
		pane.pageIndicators = SceneKit.Obj("PageIndicators", root, 0, 12);
		pages.pageDisplayIndicators = Enumerable.Range(0, 5).Select(i => Sprite("Page" + i, pane.pageIndicators, -8 + 4 * i, 0, 0, 1.5f, 1.5f).transform).ToArray();

		GameObject popup = SceneKit.Obj("AgreePopup", root, 0, 40, -5);
		SceneKit.Quad("Panel", popup, 0, 0, 1, 60, 30);
		SceneKit.Text("Question", popup, 0, 6, "A new country ends the championship. Go on?");
		ButtonTo("Yes", popup, -12, -6, 14, 7, pages, "ConfirmNationPick");
		ButtonTo("No", popup, 12, -6, 14, 7, pages, "DenyNationPick");
		popup.SetActive(false);
		pages.agreePopup = popup;

		pane.pickingPagesArrowGroup = SceneKit.Obj("Arrows", root);
		ButtonTo("Left", pane.pickingPagesArrowGroup, -40, 40, 6, 10, pane, "PageDown");
		ButtonTo("Right", pane.pickingPagesArrowGroup, 40, 40, 6, 10, pane, "PageUp");
		GameObject swipe = SceneKit.Obj("SwipeArea", root, 0, 40, 2);
		swipe.AddComponent<BoxCollider>().size = new Vector3(66, 56, 1);
		swipe.AddComponent<NationPickSwiper>().control = pages;

		pane.model = Sprite("Model", root, 54, 42, 0, 12, 30);
		pane.uniformRenderer = pane.model.renderer;
		pane.nationName = SceneKit.Text("NationName", root, 54, 22);
		pane.readyMat = new Material("NextReady");
		pane.notReadyMat = new Material("NextNotReady");
		pane.nextButton = ButtonTo("Next", root, 58, 10, 16, 8, pane, "NextAction");
		pane.nextButton.renderer.sharedMaterial = pane.readyMat;
		Sprite("Arrow", pane.nextButton, 0.3f, 0, -0.1f, 0.25f, 0.5f).AddComponent<PingPongScale>();
		return pane;
	}

	/// <summary>
	/// The group table: four rows of team, played, wins, losses and goal difference.
	/// </summary>
	private static ChampGroupPane Group()
	{
		GameObject root = Pane("ChampGroup");
		ChampGroupPane pane = root.AddComponent<ChampGroupPane>();
		pane.groupBG = Sprite("Background", root, 0, 40, 2, 110, 50);
		pane.groupBarUp = Sprite("BarUp", root, 0, 66, 1, 110, 4);
		pane.groupBarDown = Sprite("BarDown", root, 0, 14, 1, 110, 4);
		pane.title = SceneKit.Text("Title", root, 0, 74, "Group stage").gameObject;
		string[] columns = { "Team", "Played", "Wins", "Losses", "Diff" };
		float[] xs = { -40, 10, 20, 30, 40 };
		pane.groupLabels = SceneKit.Obj("Labels", root, 0, 60);
		for (int c = 0; c < columns.Length; c++) SceneKit.Text(columns[c], pane.groupLabels, xs[c], 0, columns[c]);
		pane.groupBars = new ChampGroup[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject row = SceneKit.Obj("Row" + i, root, 0, 52 - 10 * i);
			ChampGroup bar = row.AddComponent<ChampGroup>();
			bar.underlay = Sprite("Underlay", row, 0, 0, 1, 104, 8).renderer;
			bar.teamName = SceneKit.Text(columns[0], row, xs[0]);
			bar.played = SceneKit.Text(columns[1], row, xs[1]);
			bar.wins = SceneKit.Text(columns[2], row, xs[2]);
			bar.losses = SceneKit.Text(columns[3], row, xs[3]);
			bar.pointDiff = SceneKit.Text(columns[4], row, xs[4]);
			pane.groupBars[i] = bar;
		}
		pane.backGP = ButtonTo("Back", root, -58, 8, 16, 8, pane, "PreviousAction");
		pane.nextGP = ButtonTo("Next", root, 58, 8, 16, 8, pane, "NextAction");
		return pane;
	}

	/// <summary>
	/// The knock-out ladder: flag slots 0–7 quarter-finals, 8–11 semis, 12–13 final, 14 winner, and
	/// 22 line segments numbered in the order they grow (winner's stem first, quarter stubs last).
	/// </summary>
	private static ChampLadderPane Ladder()
	{
		GameObject root = Pane("ChampLadder");
		ChampLadderPane pane = root.AddComponent<ChampLadderPane>();
		pane.ladderBG = Sprite("Background", root, 0, 40, 3, 130, 56);
		pane.ladderBarUp = Sprite("BarUp", root, 0, 70, 1, 130, 4);
		pane.ladderBarDown = Sprite("BarDown", root, 0, 10, 1, 130, 4);
		pane.ladderFinals = SceneKit.Text("Finals", root, 0, 74, "Finals").gameObject;

		Vector2[] slots = new Vector2[15];
		for (int i = 0; i < 8; i++) slots[i] = new Vector2(i < 4 ? -54 : 54, 58 - 12 * (i % 4));
		for (int i = 0; i < 4; i++) slots[8 + i] = new Vector2(i < 2 ? -36 : 36, 52 - 24 * (i % 2));
		slots[12] = new Vector2(-18, 40);
		slots[13] = new Vector2(18, 40);
		slots[14] = new Vector2(0, 56);
		GameObject flags = SceneKit.Obj("Flags", root);
		pane.flags = slots.Select((p, i) => Sprite(string.Format("Flag{0:00}", i), flags, p.x, p.y, 0, 8, 8).renderer).ToArray();

		float[,] segments =
		{
			{ 0, 48, 0.8f, 12 }, { 0, 40, 28, 0.8f }, { -22.5f, 40, 9, 0.8f }, { 22.5f, 40, 9, 0.8f },
			{ -27, 40, 0.8f, 24 }, { 27, 40, 0.8f, 24 },
			{ -31.5f, 52, 9, 0.8f }, { -31.5f, 28, 9, 0.8f }, { 31.5f, 52, 9, 0.8f }, { 31.5f, 28, 9, 0.8f },
			{ -45, 52, 0.8f, 12 }, { -45, 28, 0.8f, 12 }, { 45, 52, 0.8f, 12 }, { 45, 28, 0.8f, 12 },
			{ -49.5f, 58, 9, 0.8f }, { -49.5f, 46, 9, 0.8f }, { -49.5f, 34, 9, 0.8f }, { -49.5f, 22, 9, 0.8f },
			{ 49.5f, 58, 9, 0.8f }, { 49.5f, 46, 9, 0.8f }, { 49.5f, 34, 9, 0.8f }, { 49.5f, 22, 9, 0.8f }
		};
		GameObject lines = SceneKit.Obj("Lines", root);
		pane.ladders = Enumerable.Range(0, 22).Select(i => Sprite(string.Format("Line{0:00}", i), lines, segments[i, 0], segments[i, 1], 1, segments[i, 2], segments[i, 3])).ToArray();

		pane.indicator = Indicator("Marker", root, 10, 10);
		pane.backLD = ButtonTo("Back", root, -58, 8, 16, 8, pane, "PreviousAction");
		pane.nextLD = ButtonTo("Next", root, 58, 8, 16, 8, pane, "NextAction");
		return pane;
	}

	/// <summary>
	/// Resume or restart a saved championship: its nation's flag and name, and the Load / New prompt.
	/// </summary>
	private static ChampLoadPane Resume()
	{
		GameObject root = Pane("ChampLoad");
		ChampLoadPane pane = root.AddComponent<ChampLoadPane>();
		Sprite("Background", root, 0, 40, 3, 90, 56);
		pane.nationFlagRenderer = Sprite("Flag", root, 0, 56, 0, 16, 12).renderer;
		pane.nationName = SceneKit.Text("NationName", root, 0, 46);
		SceneKit.Text("Question", root, 0, 38, "Continue the saved championship?");
		pane.prompt = SceneKit.Obj("Prompt", root);
		ButtonTo("Load", pane.prompt, -14, 28, 20, 8, pane, "LoadAction");
		ButtonTo("New", pane.prompt, 14, 28, 20, 8, pane, "NewAction");
		pane.backButton = ButtonTo("Back", root, -58, 8, 16, 8, pane, "PreviousAction");
		return pane;
	}

	/// <summary>
	/// The champion's screen: a white flash, then the player in the winner's kit, the flag ball and
	/// the texts.
	/// </summary>
	private static ChampWonPane Won()
	{
		GameObject root = Pane("ChampWon");
		ChampWonPane pane = root.AddComponent<ChampWonPane>();
		pane.bg = Sprite("Flash", root, 0, 40, 5, 142, 80);
		pane.winnerUniform = new Material("WinnerUniform");
		pane.player = Sprite("Player", root, -30, 38, 0, 12, 30);
		pane.player.renderer.sharedMaterial = pane.winnerUniform;
		pane.winnerNationBall = Sprite("WinnerFlag", root, 10, 40, 0, 14, 14).transform;
		pane.texts = SceneKit.Obj("Texts", root);
		SceneKit.Text("Title", pane.texts, 0, 70, "Champions!");
		SceneKit.Text("Subtitle", pane.texts, 0, 20, "You won the championship");
		pane.player.SetActive(false);
		pane.winnerNationBall.gameObject.SetActive(false);
		pane.texts.SetActive(false);
		pane.back = ButtonTo("Back", root, -58, 8, 16, 8, pane, "PreviousAction");
		return pane;
	}

	private static ChampEliminatedPane Eliminated()
	{
		GameObject root = Pane("ChampEliminated");
		ChampEliminatedPane pane = root.AddComponent<ChampEliminatedPane>();
		Sprite("Background", root, 0, 40, 3, 90, 40);
		SceneKit.Text("Message", root, 0, 44, "Eliminated");
		ButtonTo("Back", root, -58, 8, 16, 8, pane, "PreviousAction");
		return pane;
	}

	/// <summary>
	/// Ten challenge tiles with their trophy badges; the marker shows the selected one. The tiles sit
	/// under a group at the pane's origin, as the marker takes a tile's local position for its place.
	/// </summary>
	private static ChallengePane Challenges()
	{
		GameObject root = Pane("Challenges");
		ChallengePane pane = root.AddComponent<ChallengePane>();
		SceneKit.Text("Title", root, 0, 70, "Pick a challenge");
		Material locked = new Material("ChallengeLocked"), unlocked = new Material("ChallengeUnlocked");
		Material copper = new Material("TrophyCopper"), silver = new Material("TrophySilver"), gold = new Material("TrophyGold");
		GameObject tiles = SceneKit.Obj("Tiles", root);
		pane.pickChallenge = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject tile = SceneKit.Quad("Tile" + i, tiles, -40 + 20 * (i % 5), 50 - 22 * (i / 5), 0, 14, 14);
			tile.renderer.sharedMaterial = unlocked;
			PickChallenge pick = tile.AddComponent<PickChallenge>();
			pick.control = pane;
			pick.challengeNumber = i;
			pick.locked = locked;
			pick.unlocked = unlocked;
			pick.copper = copper;
			pick.silver = silver;
			pick.gold = gold;
			pick.badge = Sprite("Badge", tile, 0.35f, -0.35f, -0.1f, 0.3f, 0.3f);
			SceneKit.Text("Number", tile, 0, 0, (i + 1).ToString());
			pane.pickChallenge[i] = tile;
		}
		pane.indicator = Indicator("Marker", root, 16, 16);
		ButtonTo("Back", root, -58, 8, 16, 8, pane, "PreviousAction");
		return pane;
	}

	/// <summary>
	/// The windows WindowManager opens one at a time, under one group in front of the panes.
	/// </summary>
	private static void Windows()
	{
		GameObject group = SceneKit.Obj("Windows", null, 0, 0, 370);

		manager.quitPrompt = Prompt("QuitPrompt", group, "Quit the game?");
		ControlButton("Yes", manager.quitPrompt, -12, -6, 14, 7, "QuitGame");
		ButtonTo("No", manager.quitPrompt, 12, -6, 14, 7, manager, "Close");

		manager.appRater = Prompt("AppRater", group, "Enjoying the game? Rate it!");
		ButtonTo("Rate", manager.appRater, -12, -6, 14, 7, manager, "RateFromAppRater");
		ButtonTo("Later", manager.appRater, 12, -6, 14, 7, manager, "Close");

		manager.tutorialPrompt = Prompt("TutorialPrompt", group, "Play the tutorial?");
		ControlButton("Accept", manager.tutorialPrompt, -12, -6, 14, 7, "AcceptTutorialPrompt");
		ControlButton("Reject", manager.tutorialPrompt, 12, -6, 14, 7, "RejectTutorialPrompt");

		GameObject options = Window("Options", group, 90, 60);
		OptionsWindow window = options.AddComponent<OptionsWindow>();
		window.vibrationsCheckbox = Option("Vibrations", options, -20, 14, window, "ToggleVibrations");
		window.autoAudioCheckbox = Option("AutoAudio", options, 20, 14, window, "ToggleAutoAudio");
		Slider("Music", options, 2, true);
		Slider("Sound", options, -8, false);
		ButtonTo("Credits", options, -14, -20, 16, 7, manager, "ShowCredits");
		ButtonTo("Close", options, 14, -20, 16, 7, manager, "Close");
		manager.options = options;

		GameObject credits = Window("Credits", group, 90, 60);
		manager.credits = credits.AddComponent<CreditsController>();
		GameObject roller = SceneKit.Obj("Roller", credits);
		roller.AddComponent<BoxCollider>().size = new Vector3(80, 44, 1);
		manager.credits.roller = roller.AddComponent<CreditsRoller>();
		manager.credits.roller.endY = 10;
		SceneKit.Text("Text", roller, 0, 0, "Credits\n\nProgramming\nArt\nMusic\n\nThanks for playing!");
		ButtonTo("Close", credits, 0, -27, 16, 6, manager, "HideCredits");

		manager.achievements = Achievements(group);
	}

	/// <summary>
	/// The three achievement groups; a group's bars are copies of the Achievement prefab under the
	/// scrolling Bars, in a list scaled up to the screen.
	/// </summary>
	private static AchievementsController Achievements(GameObject group)
	{
		GameObject root = Window("Achievements", group, 120, 70);
		AchievementsController controller = root.AddComponent<AchievementsController>();
		controller.achievementPrefab = Resources.Load("Prefabs/Achievement") as GameObject;
		controller.penaltyIcon = new Material("PenaltyIcon");
		controller.challengeIcon = new Material("ChallengeIcon");
		controller.otherIcon = new Material("OtherIcon");
		controller.backgrounds = new[] { new Material("AchievementUnlocked"), new Material("AchievementLocked") };
		controller.menuModel = Sprite("Model", root, -50, -4, 0, 12, 30);
		controller.menuModel.transform.localEulerAngles = new Vector3(0, 180, 0);

		TypeOfAchievement[] types = { TypeOfAchievement.Penalty, TypeOfAchievement.Challenge, TypeOfAchievement.Other };
		Material[] icons = { controller.penaltyIcon, controller.challengeIcon, controller.otherIcon };
		controller.icons = new GameObject[types.Length];
		for (int i = 0; i < types.Length; i++)
		{
			GameObject icon = SceneKit.Quad(types[i].ToString(), root, -20 + 20 * i, 4, 0, 12, 12);
			icon.renderer.sharedMaterial = icons[i];
			AchievementButton button = icon.AddComponent<AchievementButton>();
			button.control = controller;
			button.type = types[i];
			controller.icons[i] = icon;
		}

		// The bars come as (2, 0.4) in the list's units, a third apart: the list scales them up.
		GameObject list = SceneKit.Obj("List", root, 10, 14);
		GameObject bars = SceneKit.Obj("Bars", list, -0.1f, 0, 0);
		list.transform.localScale = new Vector3(25, 25, 1);
		// Its box lies over the bars of the longest group (9), from the first to the last.
		BoxCollider box = bars.AddComponent<BoxCollider>();
		box.size = new Vector3(2.2f, 8 / 3f + 0.4f, 1);
		box.center = new Vector3(0, -4 / 3f, 0);
		bars.AddComponent<AchievementRoller>().control = controller;
		bars.SetActive(false);
		controller.bars = bars.transform;

		// [0] closes the window, [1] goes from a group back to the three icons.
		controller.backButtons = new[]
		{
			ButtonTo("Close", root, 50, -28, 12, 6, manager, "HideAchievements"),
			ButtonTo("Back", root, 50, -28, 12, 6, controller, "ShowAchievements")
		};
		controller.backButtons[1].SetActive(false);
		return controller;
	}

	private static GameObject Pane(string name)
	{
		GameObject go = SceneKit.Obj(name, null, 0, 0, 380);
		go.SetActive(false);
		return go;
	}

	private static GameObject Window(string name, GameObject parent, float width, float height)
	{
		GameObject go = SceneKit.Obj(name, parent, 0, 40);
		go.SetActive(false);
		// The panel's collider keeps touches from the pane behind.
		SceneKit.Quad("Panel", go, 0, 0, 1, width, height);
		return go;
	}

	private static GameObject Prompt(string name, GameObject parent, string question)
	{
		GameObject go = Window(name, parent, 60, 30);
		SceneKit.Text("Question", go, 0, 6, question);
		return go;
	}

	private static Checkbox Option(string name, GameObject parent, float x, float y, OptionsWindow window, string method)
	{
		GameObject box = SceneKit.Quad(name, parent, x, y, 0, 5, 5);
		Checkbox checkbox = box.AddComponent<Checkbox>();
		checkbox.control = window;
		checkbox.callbackMethod = method;
		checkbox.tickmark = Sprite("Tick", box, 0, 0, -0.1f, 0.6f, 0.6f);
		SceneKit.Text("Label", parent, x + 10, y, name);
		return checkbox;
	}

	/// <summary>
	/// A bar 50 wide and the knob that slides along it (the knob takes the touches).
	/// </summary>
	private static void Slider(string name, GameObject parent, float y, bool isMusic)
	{
		Transform bar = Sprite(name + "Bar", parent, 0, y, 0.5f, 50, 1.5f).transform;
		VolumeSlider slider = SceneKit.Quad(name, parent, 0, y, 0, 3, 4).AddComponent<VolumeSlider>();
		slider.isMusic = isMusic;
		slider.sliderBar = bar;
		SceneKit.Text(name + "Label", parent, -34, y, name);
	}

	private static NationPickIndicator Indicator(string name, GameObject parent, float sx, float sy)
	{
		// The place it starts at, below the screen, is where Reset puts it back.
		return Sprite(name, parent, 0, -20, 1, sx, sy).AddComponent<NationPickIndicator>();
	}

	private static GameObject Sprite(string name, GameObject parent, float x, float y, float z, float sx, float sy)
	{
		GameObject go = SceneKit.Sprite(name, parent, x, y, z);
		go.transform.localScale = new Vector3(sx, sy, 1);
		return go;
	}

	/// <summary>
	/// A Button of the given size calling method on control by name.
	/// </summary>
	private static GameObject ButtonTo(string name, GameObject parent, float x, float y, float sx, float sy, MonoBehaviour control, string method)
	{
		GameObject go = SceneKit.Button(name, parent, x, y, control, method);
		go.transform.localScale = new Vector3(sx, sy, 1);
		return go;
	}

	/// <summary>
	/// An MMButton calling an MMControl method by name; its control is set once MMControl exists.
	/// </summary>
	private static GameObject ControlButton(string name, GameObject parent, float x, float y, float sx, float sy, string method)
	{
		GameObject go = SceneKit.Quad(name, parent, x, y, 0, sx, sy);
		MMButton button = go.AddComponent<MMButton>();
		button.methodToCall = method;
		menuButtons.Add(button);
		return go;
	}
}
