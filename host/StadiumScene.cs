/*
 * Build lays out one stadium's scene objects directly and builds every prefab through private
 * helpers, then hands both to a single Initializator component. Each prefab helper goes through
 * SceneKit.Prefab and returns the prefab root, or its Transform where the Initializator field is a
 * Transform. Some objects are shared between prefabs: one Points prefab goes to the shield, box
 * and can, and the Uniforms materials end up on the results model, keeper and shooter renderers.
 * So Points and Uniforms must exist before those helpers run, which fixes the order of steps in
 * Build.
 */
using UnityEngine;

/// <summary>
/// The stadium scenes (Stadium01..04): the goal and its triggers, cameras, sounds, the game
/// controller and level objects, and the Initializator with every prefab it instantiates. The goal
/// mouth is at the origin, the penalty spot 11 units in front of it. The HUD and the unlock
/// notification are on the UI layer, seen by the UI camera at the origin (2 units high, as the
/// scripts' HUD sizes imply), whose touch controller touches that layer only: the notification
/// (z 4) before the HUD's buttons (z 5), the start popup (z 5.5) and the swipe area (z 6).
/// </summary>
public static class StadiumScene
{
	/// <summary>
	/// Each name becomes a clip whose name and key are the same string.
	/// </summary>
	private static readonly string[] keeperClips = {
		"start_position", "right_high_catch", "left_high_catch", "right_long_catch",
		"left_long_catch", "central_high_catch", "central_low_catch", "central_catch"
	};

	public static void Build(int stadium)
	{
		GameObject cameras = SceneKit.Obj("Cameras", null);
		// Only the stadium camera starts enabled; GameSceneCameras switches to the others later,
		// so at the start just one of these renders.
		GameSceneCameras cams = new GameSceneCameras();
		cams.stadiumCam = Cam("StadiumCam", cameras, 0, 5, -20, true);
		cams.shooterCam = Cam("ShooterCam", cameras, 0, 1.5f, -14, false);
		cams.shooterCamAnim = SceneKit.Clips(cams.shooterCam.gameObject, "ShooterCam@MoveIn", "ShooterCam@MoveAfterShot", "ShooterCam@GateCloseup");
		cams.keeperCam = Cam("KeeperCam", cameras, 0, 1.5f, 2, false);
		cams.coinFlipCam = Cam("CoinFlipCam", cameras, 0, 2, -12, false);
		cams.matchResultsCam = Cam("ResultsCam", cameras, 0, 1, -25, false);
		cams.challengeCam = Cam("ChallengeCam", cameras, 0, 1.5f, -14, false);
		// The UI camera skips Cam, so it has no MainCamera tag and stays enabled. orthographicSize
		// is half the view's height, so 1 gives the 2-unit-high HUD view.
		Camera ui = SceneKit.Obj("UICamera", cameras).AddComponent<Camera>();
		ui.orthographicSize = 1;
		STouchSCamController touches = ui.gameObject.AddComponent<STouchSCamController>();
		touches.cam = ui;
		// The mask holds only the UI layer's bit, so touches reach HUD objects once SceneKit.Layer
		// has moved them there, and nothing in the stadium.
		touches.layerMask = 1 << LayerMask.NameToLayer("UI");

		GameObject audio = SceneKit.Obj("Audio", null);
		// Each sound gets its own child object and AudioSource, so different sounds can play at
		// once.
		AudioControl audioControl = audio.AddComponent<AudioControl>();
		audioControl.kick = SceneKit.Sound("Kick", audio);
		audioControl.whistle = SceneKit.Sound("Whistle", audio);
		audioControl.save = SceneKit.Sound("Save", audio);
		audioControl.gateHit = SceneKit.Sound("GateHit", audio);
		audioControl.ambient = SceneKit.Sound("Ambient", audio);

		// Goal and Miss are triggers the ball passes through, while Gate is solid so the ball
		// bounces off it. Taking a quad as one unit before scaling, Goal spans x -3.5 to 3.5 and y
		// 0 to 2.4 at z 0.5. Gate sits on its top edge from y 2.35 to 2.55. Miss spans x -10 to 10
		// and y 0 to 6 at z 3, further back, so a ball into the mouth meets Goal before Miss.
		Trigger("Goal", GameTrigger.Type.Goal, 0, 1.2f, 0.5f, 7, 2.4f, true);
		Trigger("Gate", GameTrigger.Type.Gate, 0, 2.45f, 0, 7.4f, 0.2f, false);
		Trigger("Miss", GameTrigger.Type.Miss, 0, 3, 3, 20, 6, true);
		// GoalContact is a plain collider quad at the mouth's centre height, 1 unit behind it,
		// with no GameTrigger.
		GameObject goalContact = SceneKit.Quad("GoalContact", null, 0, 1.2f, 1);

		GameObject env = SceneKit.Obj("Stadium", null);
		VariableEnvElement envElement;
		// Stadium 4 gets the urban fence, and the others get a goal frame with net and netless
		// materials. Both are held through VariableEnvElement, which the match controller switches
		// for shooting or keeping turns.
		if (stadium == 4)
		{
			UrbanEnvElement urban = env.AddComponent<UrbanEnvElement>();
			urban.fenceRenderer = SceneKit.Sprite("Fence", env).renderer;
			envElement = urban;
		}
		else
		{
			StadiumEnvElement stands = env.AddComponent<StadiumEnvElement>();
			stands.goalRenderer = SceneKit.Sprite("GoalFrame", env).renderer;
			stands.withNetMaterial = new[] { new Material("GoalWithNet") };
			stands.withoutNetMaterial = new[] { new Material("GoalWithoutNet") };
			envElement = stands;
		}

		GameObject control = SceneKit.Obj("_GameController", null);
		ShadowController shadows = SceneKit.Obj("Shadows", control).AddComponent<ShadowController>();
		// The sprite is made under a new prefab, and .parent returns that prefab root, so the
		// field holds the root with the visible shadow as its child. The finger below is built the
		// same way.
		shadows.ballShadow = SceneKit.Sprite("BallShadow", SceneKit.Prefab("BallShadow")).transform.parent;
		shadows.playerShadow = SceneKit.Sprite("PlayerShadow", SceneKit.Prefab("PlayerShadow")).transform.parent;

		GameObject level = SceneKit.Obj("Level", null);
		// The anchor is 24 units in front of the mouth, 1 unit ahead of the results camera at z
		// -25.
		GameObject anchor = SceneKit.Obj("ResultsAnchor", env, 0, 0, -24);

		// These Material instances are used directly as the shared materials of the results
		// player, keeper and shooter, so a texture set on one shows on every renderer holding it.
		Uniforms uniforms = new Uniforms();
		uniforms.shooterMat = new Material("ShooterUniform");
		uniforms.keeperMat = new Material("KeeperUniform");
		uniforms.resultsMat = new Material("ResultsUniform");

		// The Initializator receives every object Build creates; nothing else in the scene points
		// the game code at them.
		Initializator init = SceneKit.Obj("_Initializator", null).AddComponent<Initializator>();
		init.controlObject = control;
		init.levelObject = level;
		init.resultsModelsPrefab = ResultsModels(uniforms.resultsMat);
		init.gameSceneAssetsPrefab = GameSceneAssets(uniforms);
		init.uiChallengePrefab = ChallengeUI();
		init.uiPenaltyPrefab = PenaltyUI();
		init.resultsModelsAnchor = anchor.transform;
		// Points is built once and passed to all three obstacle prefabs, so they copy the same
		// score text.
		Transform points = Points();
		init.shield = Shield(points);
		init.box = Box(points);
		init.can = Can(points);
		init.chords = Chords();
		init.cams = cams;
		init.uniforms = uniforms;
		init.ballMats = new[] { new Material("BallWhite"), new Material("BallGold") };
		init.audioControl = audioControl;
		init.stadiumEnvElement = envElement;
		init.goalContact = goalContact;
		init.shadowController = shadows;
		init.booster = SceneKit.Prefab("Booster").transform;
		init.booster.gameObject.AddComponent<SPBooster>();
		init.booster.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material("Booster");
		// The finger sprite sits 0.5 up and 9 toward the camera from its prefab root. The tutorial
		// moves the root, so the hint starts at that offset.
		init.fingerPrefab = SceneKit.Sprite("Finger", SceneKit.Prefab("Finger"), 0, 0.5f, -9).transform.parent;
		init.fadeForTutorialPrefab = SceneKit.Prefab("Fade");
		// The colour is black at half alpha, so the tutorial's overlay half-dims what is behind
		// it.
		init.fadeForTutorialPrefab.AddComponent<MeshRenderer>().sharedMaterial = new Material("Fade") { color = new Color(0, 0, 0, 0.5f) };
	}

	/// <summary>
	/// Every camera made here carries the MainCamera tag, whether or not it is enabled.
	/// </summary>
	private static Camera Cam(string name, GameObject parent, float x, float y, float z, bool enabled)
	{
		GameObject go = SceneKit.Obj(name, parent, x, y, z);
		go.tag = "MainCamera";
		Camera cam = go.AddComponent<Camera>();
		cam.enabled = enabled;
		return cam;
	}

	/// <summary>
	/// The collider scales with the quad, and isTrigger decides whether the ball passes through it
	/// or bounces off.
	/// </summary>
	private static void Trigger(string name, GameTrigger.Type type, float x, float y, float z, float sx, float sy, bool isTrigger)
	{
		GameObject go = SceneKit.Quad(name, null, x, y, z, sx, sy);
		go.collider.isTrigger = isTrigger;
		go.AddComponent<GameTrigger>().type = type;
	}

	private static GameObject ResultsModels(Material uniform)
	{
		GameObject root = SceneKit.Prefab("ResultsModels");
		ResultsModels models = root.AddComponent<ResultsModels>();
		GameObject player = SceneKit.Sprite("Player", root);
		// The player uses the material passed in, the same instance as uniforms.resultsMat.
		player.renderer.sharedMaterial = uniform;
		models.player = player.AddComponent<Animator>();
		// Both notices sit 2 units above the model and carry fixed text.
		models.restartNotice = SceneKit.Text("RestartNotice", root, 0, 2, "Restarting").gameObject;
		models.opponentLeftNotice = SceneKit.Text("OpponentLeft", root, 0, 2, "Opponent left").gameObject;
		return root;
	}

	/// <summary>
	/// Ball on the penalty spot, keeper on the goal line (its body is the Keeper trigger) and the
	/// shooter behind the ball, each wearing its kit material (Uniforms swaps their textures).
	/// </summary>
	private static GameObject GameSceneAssets(Uniforms uniforms)
	{
		GameObject root = SceneKit.Prefab("GameSceneAssets");
		GameSceneAssets assets = root.AddComponent<GameSceneAssets>();

		// The ball is 0.22 across and raised by its radius of 0.11, so it rests on the ground at
		// the penalty spot.
		GameObject ball = SceneKit.Quad("Ball", root, 0, 0.11f, -11, 0.22f, 0.22f);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<TrailRenderer>();
		assets.ball = ball.AddComponent<Ball>();

		// The keeper stands 0.3 behind the mouth, ahead of the Goal trigger at 0.5. A shot the
		// keeper reaches therefore touches Keeper first, and the controller counts only that first
		// contact as the result.
		GameObject keeper = SceneKit.Quad("Keeper", root, 0, 0, 0.3f, 1, 2);
		keeper.layer = LayerMask.NameToLayer("Keeper");
		keeper.collider.isTrigger = true;
		keeper.renderer.sharedMaterial = uniforms.keeperMat;
		keeper.AddComponent<GameTrigger>().type = GameTrigger.Type.Keeper;
		SceneKit.Clips(keeper, keeperClips);
		assets.keeper = keeper.AddComponent<Keeper>();
		assets.keeper.hips = SceneKit.Obj("Hips", keeper, 0, 1).transform;
		// keeper.ball points into the same prefab, so Instantiate retargets it to the copy's own
		// ball.
		assets.keeper.ball = ball.transform;

		// The shooter stands 0.8 to the left of the ball and 1.2 behind it.
		GameObject shooter = SceneKit.Sprite("Shooter", root, -0.8f, 0, -12.2f);
		shooter.renderer.sharedMaterial = uniforms.shooterMat;
		SceneKit.Clips(shooter, "idle", "strike_win");
		assets.shooter = shooter.AddComponent<Shooter>();
		assets.shooter.hips = SceneKit.Obj("Hips", shooter, 0, 1).transform;
		return root;
	}

	/// <summary>
	/// The challenge HUD: clock, score, balls left, the start popup with the medal ranges, the
	/// in-match menu and the result pane.
	/// </summary>
	private static GameObject ChallengeUI()
	{
		GameObject root = SceneKit.Prefab("ChallengeUI");
		// At z 5 the HUD sits 5 units ahead of the UI camera, and the children's local z offsets
		// below set which one is touched first.
		root.transform.position = new Vector3(0, 0, 5);
		SPUIControl ui = root.AddComponent<SPUIControl>();
		// The trophy materials run copper, silver, gold, the same order as the popup's badges and
		// ranges.
		ui.trophyMats = new[] { new Material("TrophyCopper"), new Material("TrophySilver"), new Material("TrophyGold") };
		ui.menu = SceneKit.Obj("Menu", root);
		UIButton("Resume", ui.menu, 0, 0.15f, ui, "HideMenuAction");
		UIButton("Quit", ui.menu, 0, -0.15f, ui, "QuitToMainAction");
		// The menu starts hidden until ShowMenuAction.
		ui.menu.SetActive(false);
		ui.menuBar = SceneKit.Obj("MenuBar", root);
		// The bar buttons are 0.45 apart along the top; y 0.88 is just under the view's top edge
		// at 1.
		UIButton("Pause", ui.menuBar, -1.55f, 0.88f, ui, "ShowMenuAction");
		ui.restartButton = UIButton("Restart", ui.menuBar, -1.1f, 0.88f, ui, "RestartMatchAction");
		ui.backToMenu = UIButton("BackToMenu", ui.menuBar, -0.65f, 0.88f, ui, "QuitToMainAction");
		// At local z 1 the swipe area lies behind every button, and at 3.6 by 2 it fills the
		// view's height.
		GameObject swipe = SceneKit.Quad("SwipeArea", root, 0, 0, 1, 3.6f, 2);
		ui.swipeCanvas = swipe;
		ui.swipeControl = swipe.AddComponent<SwipeController>();
		ui.MPMatchStatus = SceneKit.Obj("MPMatchStatus", root);
		ui.scoreLeaderboard = SceneKit.Text("Score", SceneKit.Obj("ScoreLabel", root), 0, 0, "0");
		ui.timeControl = SceneKit.Text("Time", SceneKit.Obj("Clock", root));
		ui.ballsLeftText = SceneKit.Text("BallsLeft", root);
		// There are two clock materials, normal first and warning second.
		ui.fontTime = new[] { new Material("FontTime"), new Material("FontTimeWarning") };

		GameObject status = SceneKit.Obj("MatchStatus", root);
		ui.matchStatus = status.AddComponent<SPMatchStatus>();
		ui.matchStatus.nationNameLeft = SceneKit.Text("NationName", status);
		ui.matchStatus.flag = new Material("StatusFlag");
		ui.matchStatus.left = status.transform;

		GameObject results = SceneKit.Obj("Results", root);
		SPResultPane pane = results.AddComponent<SPResultPane>();
		ui.resultsPane = pane;
		// The trophy belongs to the result pane, so a restart (which hides the pane) hides it too.
		ui.trophy = SceneKit.Sprite("Trophy", results, 0, 2);
		pane.goalsPlayer = SceneKit.Text("Score", results);
		pane.nextChallenge = UIButton("Next", results, 0.6f, -0.6f, ui, "NextMatchAction");
		SceneKit.Sprite("Label", pane.nextChallenge);
		pane.MPPlayAgain = UIButton("MPPlayAgain", results, 0, -0.6f, ui, "RestartMatchAction");
		pane.playAgain = UIButton("PlayAgain", results, 0, -0.6f, ui, "RestartMatchAction");
		UIButton("Menu", results, -0.6f, -0.6f, ui, "QuitToMainAction");
		pane.result = SceneKit.Sprite("Result", results).renderer;
		pane.resultWinMat = new Material("ResultWin");
		pane.resultLoseMat = new Material("ResultLose");
		pane.topBar = SceneKit.Sprite("TopBar", results, 0, 2);
		pane.underlay = SceneKit.Sprite("Underlay", results);
		pane.bottomBar = SceneKit.Sprite("BottomBar", results, 0, -2);
		pane.labelsToFadeIn = new[] { SceneKit.Sprite("ScoreLabel", results), SceneKit.Sprite("TrophyLabel", results) };
		// The pane starts hidden, and with it the trophy.
		results.SetActive(false);

		ui.shotResultPopup = Banner(root);

		// Built at full size and shrunk afterwards, so its texts keep their own scale.
		GameObject popup = SceneKit.Quad("Popup", root, 0, 0, 0.5f);
		ui.popup = popup.AddComponent<SPChallengePopup>();
		ui.popup.title = SceneKit.Text("Title", popup);
		ui.popup.number = SceneKit.Text("Number", popup);
		ui.popup.badges = new[] { SceneKit.Sprite("Copper", popup), SceneKit.Sprite("Silver", popup), SceneKit.Sprite("Gold", popup) };
		ui.popup.bias = new[] { SceneKit.Text("CopperRange", popup), SceneKit.Text("SilverRange", popup), SceneKit.Text("GoldRange", popup) };
		popup.transform.localScale = new Vector3(0, 0, 1);
		popup.SetActive(false);
		// Layer walks only children that already exist, so it must run after everything is built.
		// An object added later would stay off the UI layer, and the touch controller would miss
		// it.
		SceneKit.Layer(root, LayerMask.NameToLayer("UI"));
		return root;
	}

	/// <summary>
	/// The penalty HUD: both scores, the round and the turn, the in-match menu and the result pane.
	/// </summary>
	private static GameObject PenaltyUI()
	{
		GameObject root = SceneKit.Prefab("PenaltyUI");
		root.transform.position = new Vector3(0, 0, 5);
		UIControl ui = root.AddComponent<UIControl>();
		ui.hud = SceneKit.Obj("Hud", root);
		ui.playerScore = SceneKit.Text("PlayerScore", ui.hud);
		ui.opponentScore = SceneKit.Text("OpponentScore", ui.hud);
		ui.roundText = SceneKit.Text("Round", ui.hud);
		ui.turnText = SceneKit.Text("Turn", ui.hud);
		PenaltyButton("Pause", ui.hud, -1.55f, 0.88f, ui, "ShowMenuAction");
		// This is the same swipe area and banner as in the challenge HUD, wired to UIControl
		// instead.
		GameObject swipe = SceneKit.Quad("SwipeArea", root, 0, 0, 1, 3.6f, 2);
		ui.swipeControl = swipe.AddComponent<SwipeController>();
		ui.shotResultPopup = Banner(root);
		ui.menu = SceneKit.Obj("Menu", root);
		PenaltyButton("Resume", ui.menu, 0, 0.15f, ui, "HideMenuAction");
		PenaltyButton("Quit", ui.menu, 0, -0.15f, ui, "QuitToMainAction");
		ui.resultsPane = SceneKit.Obj("Results", root);
		ui.resultsPlayerScore = SceneKit.Text("PlayerScore", ui.resultsPane);
		ui.resultsOpponentScore = SceneKit.Text("OpponentScore", ui.resultsPane);
		ui.resultsText = SceneKit.Text("Result", ui.resultsPane);
		PenaltyButton("Menu", ui.resultsPane, 0, -0.6f, ui, "QuitToMainAction");
		// As in ChallengeUI, this must come last so every child is on the UI layer.
		SceneKit.Layer(root, LayerMask.NameToLayer("UI"));
		return root;
	}

	/// <summary>
	/// Challenge buttons pair SPMenuButton with SPUIControl. PenaltyButton pairs MenuButton with
	/// UIControl. Both are 0.4 by 0.2 quads.
	/// </summary>
	private static GameObject UIButton(string name, GameObject parent, float x, float y, SPUIControl ui, string method)
	{
		GameObject go = SceneKit.Quad(name, parent, x, y, 0, 0.4f, 0.2f);
		SPMenuButton button = go.AddComponent<SPMenuButton>();
		button.control = ui;
		button.methodToCall = method;
		return go;
	}

	private static GameObject PenaltyButton(string name, GameObject parent, float x, float y, UIControl ui, string method)
	{
		GameObject go = SceneKit.Quad(name, parent, x, y, 0, 0.4f, 0.2f);
		MenuButton button = go.AddComponent<MenuButton>();
		button.control = ui;
		button.methodToCall = method;
		return go;
	}

	/// <summary>
	/// The one-message banner that shows shot results.
	/// </summary>
	private static ShotResultPopup Banner(GameObject parent)
	{
		GameObject banner = SceneKit.Obj("Banner", parent);
		OverlaySlider slider = banner.AddComponent<OverlaySlider>();
		// The slider starts 5 units to the right, past every HUD element here, and the message
		// text is its child.
		slider.slider = SceneKit.Sprite("Slider", banner, 5);
		slider.messageTM = SceneKit.Text("Message", slider.slider);
		ShotResultPopup popup = banner.AddComponent<ShotResultPopup>();
		popup.slider = slider;
		return popup;
	}

	/// <summary>
	/// The floating score text the obstacles copy.
	/// </summary>
	private static Transform Points()
	{
		GameObject root = SceneKit.Prefab("Points");
		// At alpha 0 the score text starts invisible.
		root.AddComponent<MeshRenderer>().sharedMaterial = new Material("Points") { color = new Color(1, 1, 1, 0) };
		root.AddComponent<TextMesh>();
		return root.transform;
	}

	private static Transform Shield(Transform points)
	{
		GameObject root = SceneKit.Prefab("Shield");
		root.AddComponent<BoxCollider>();
		SPShield shield = root.AddComponent<SPShield>();
		shield.shieldHit = SceneKit.Sound("Hit", root);
		shield.shieldPrefab = SceneKit.Sprite("Plate", root);
		// mr is the plate's renderer, the one the shield's on and off materials are meant for.
		shield.mr = shield.shieldPrefab.renderer;
		shield.shieldOn = new Material("ShieldOn");
		shield.shieldOff = new Material("ShieldOff");
		shield.points = points;
		shield.pointsMat = new Material("Points");
		shield.opponentPointsMat = new Material("OpponentPoints");
		// The path is two points 0.2 toward the shooter, at heights 0.6 and 1.4.
		shield.path = PointsPath(root);
		return root.transform;
	}

	private static Transform[] PointsPath(GameObject parent)
	{
		GameObject path = SceneKit.Obj("PointsPath", parent);
		return new[] { SceneKit.Obj("Start", path, 0, 0.6f, -0.2f).transform, SceneKit.Obj("End", path, 0, 1.4f, -0.2f).transform };
	}

	private static Transform Box(Transform points)
	{
		GameObject root = SceneKit.Prefab("Box");
		root.AddComponent<MeshRenderer>().sharedMaterial = new Material("Box");
		root.AddComponent<BoxCollider>();
		root.AddComponent<SPBoxes>().points = points;
		return root.transform;
	}

	private static Transform Can(Transform points)
	{
		GameObject root = SceneKit.Prefab("Can");
		// The can's collider is a trigger, unlike the solid ones on the shield and the box.
		root.AddComponent<BoxCollider>().isTrigger = true;
		SPTrashcan can = root.AddComponent<SPTrashcan>();
		SceneKit.Sprite("Stand", root);
		can.path = PointsPath(root);
		can.points = points;
		can.pointsMat = new Material("Points");
		can.opponentPointsMat = new Material("OpponentPoints");
		can.materials = new[] { new Material("CanUrban"), new Material("CanStadium") };
		return root.transform;
	}

	/// <summary>
	/// The seven chord pads; a pad's hit counts as reaching the goal, so the ball comes back.
	/// </summary>
	private static Transform Chords()
	{
		GameObject root = SceneKit.Prefab("Chords");
		ChordsSounds sounds = root.AddComponent<ChordsSounds>();
		// Index i links the note names, the cast to Chords.Sounds and the chord fields set below,
		// so all three must keep the same order.
		Chords[] pads = new Chords[7];
		string[] names = { "C", "D", "E", "F", "G", "A", "H" };
		for (int i = 0; i < 7; i++)
		{
			GameObject pad = SceneKit.Obj(names[i], root);
			pad.AddComponent<BoxCollider>().isTrigger = true;
			Chords chord = pad.AddComponent<Chords>();
			chord.sound = (Chords.Sounds)i;
			chord.type = GameTrigger.Type.Goal;
			chord.chordsSounds = sounds;
			chord.plane = SceneKit.Sprite("Plane", pad);
			// The plane is 2.4 high, the same height as the Goal trigger.
			chord.plane.transform.localScale = new Vector3(1, 2.4f, 1);
			chord.constantGlow = SceneKit.Sprite("ConstantGlow", pad);
			chord.fadingGlow = SceneKit.Sprite("FadingGlow", pad);
			chord.particles = SceneKit.Obj("Particles", pad).AddComponent<ParticleSystem>();
			chord.audioSources = new[] { SceneKit.Sound("Piano", pad), SceneKit.Sound("Guitar", pad) };
			chord.incorrectSource = SceneKit.Sound("Incorrect", pad);
			pads[i] = chord;
		}
		// Each pad goes to the field of its note, from pads[0] for C to pads[6] for H.
		sounds.chordC = pads[0];
		sounds.chordD = pads[1];
		sounds.chordE = pads[2];
		sounds.chordF = pads[3];
		sounds.chordG = pads[4];
		sounds.chordA = pads[5];
		sounds.chordH = pads[6];
		return root.transform;
	}
}
