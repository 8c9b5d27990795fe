/*
 * Builds the gameplay scene once at startup. It reads the match settings, instantiates the results
 * models and a template holding the ball, keeper and shooter, then picks a game controller and UI
 * for the level mode and wires them together. Each mode handler adds its controller to
 * controlObject, hands it the scene objects, registers shadows, initialises the match and then
 * unpacks the template so its pieces stay in the scene. Finally the results anchor and this setup
 * object are destroyed.
 */
using UnityEngine;

public class Initializator : MonoBehaviour {

    public GameObject controlObject;
    public GameObject levelObject;
    public GameObject resultsModelsPrefab;
    public GameObject gameSceneAssetsPrefab;
    public GameObject uiChallengePrefab;
    public GameObject uiPenaltyPrefab;
    public Transform resultsModelsAnchor;
    
    public Transform shield;
    public Transform box;
    public Transform can;
    public Transform chords;
    
    /// <summary>
    /// Camera set handed to whichever controller is created; it is a serializable class filled in
    /// the inspector, not a component.
    /// </summary>
    public GameSceneCameras cams;
    public Uniforms uniforms;
    public Material[] ballMats;

    public AudioControl audioControl;
    public VariableEnvElement stadiumEnvElement;
    public GameObject goalContact;
    public ShadowController shadowController;
    public Transform booster;
    
    public Transform fingerPrefab;
    public GameObject fadeForTutorialPrefab;


    /// <summary>
    /// Settings of the match being played, taken from Global.matchInfo or, when that is null, from
    /// MatchInfo.DebugMatch.
    /// </summary>
    private MatchInfo matchInfo;
    private GameObject resultsObject;
    private GameObject gameSceneObject;
    private GameSceneAssets gameSceneScript;

    private void Awake() {
        matchInfo = Global.matchInfo;
        if (matchInfo == null) {
            matchInfo = MatchInfo.DebugMatch();
        }
        
        // Caps the frame rate at 60 and keeps the device screen from sleeping during play.
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;


        // Setup must run before CleanUp, because every mode handler reads
        // resultsModelsAnchor.parent and CleanUp destroys the anchor.
        SetupGameController();
        CleanUp();
    }
    

    private void SetupGameController() {
        // Инстантируем сначала ассеты сцены
        resultsObject = Instantiate(resultsModelsPrefab, resultsModelsAnchor.position, resultsModelsAnchor.rotation) as GameObject;
        // The template supplies the ball, keeper and shooter; controllers receive direct
        // references to them before the template is unpacked and destroyed.
        gameSceneObject = Instantiate(gameSceneAssetsPrefab) as GameObject;
        gameSceneScript = gameSceneObject.GetComponent<GameSceneAssets>();
        
        // Any mode other than Championship, Tutorial or Training is treated as a challenge and
        // resolved further inside ChallengeSP.
        if (matchInfo.levelMode == LevelMode.Championship) {
            Championship();
        }
        else if(matchInfo.levelMode == LevelMode.Tutorial) {
            Tutorial();
        }
        else if (matchInfo.levelMode == LevelMode.Training) {
            Training();
        }
        else { // Challenge
            ChallengeSP();
        }
    }
    
    private void ChallengeSP() {
        // Объект логики игры
        GameControllerChallenge gc;
        // Объект логики уровня
        LevelController lc = levelObject.AddComponent<LevelController>();
        // The level controller receives the four level prop transforms before InitLevels runs.
        lc.box = box;
        lc.shield = shield;
        lc.can = can;
        lc.chords = chords;
        lc.InitLevels();
        
        // Each challenge mode has its own controller subclass; an unrecognised mode logs an error
        // and loads the Menu scene.
        switch (Global.matchInfo.levelMode) {
            case LevelMode.OnlyBallsMode:
                gc = controlObject.AddComponent<GCC_BallsLimit>();
                break;
            case LevelMode.OnlyTimeMode:
                gc = controlObject.AddComponent<GCC_TimeLimit>();
                break;
            case LevelMode.BallsAndTimeMode:
                gc = controlObject.AddComponent<GCC_BallsAndTimeLimit>();
                break;
            case LevelMode.KeepUp:
                gc = controlObject.AddComponent<GCC_KeepUp>();
                break;
            case LevelMode.EndlessMelody:
                gc = controlObject.AddComponent<GCC_EndlessMelody>();
                break;
            case LevelMode.SimonSays:
                gc = controlObject.AddComponent<GCC_SimonSays>();
                break;
            default:
                Debug.LogError("Bad game controller exception, report it to developer!");
                gc = null;
                Application.LoadLevel("Menu");
                break;
        }

        // UI для элементов в игровых событиях (Удержи мяч и т.д. - слева от результата)
        GameObject uiObject = Instantiate(uiChallengePrefab) as GameObject;
        SPUIControl uiControl = uiObject.GetComponent<SPUIControl>();

        // Установка внутренних зависимостей
        lc.control = gc;

        // The UI, its swipe input and its popup all report to the same controller, and the UI also
        // reads the level controller.
        uiControl.control = gc;
        uiControl.levelController = lc;
        uiControl.swipeControl.control = gc;
        uiControl.popup.control = gc;

        // The controller gets the template's ball and keeper directly; no shooter is passed, since
        // UnpackForChallenge destroys it.
        gc.ball = gameSceneScript.ball;
        gc.keeper = gameSceneScript.keeper;
        gc.levelController = lc;
        gc.cams = cams;
        gc.resultsModels = resultsObject.GetComponent<ResultsModels>();
        // The results material comes from the uniforms object, so all modes share the same
        // material.
        gc.resultsMaterial = uniforms.resultsMat;
        gc.ballMats = ballMats;
        gc.audioControl = audioControl;
        gc.ui = uiControl;
        
        
        //booster
        Transform boosterTr = Instantiate(booster) as Transform;
        boosterTr.name = "Booster";
        SPBooster boosterSc = boosterTr.GetComponent<SPBooster>();
        boosterSc.levelController = lc.transform;
        lc.booster = boosterSc;


        // Установка внешних зависимостей
        // Тени
        shadowController.AddShadow(gameSceneScript.ball.transform, false);
        shadowController.AddShadow(gameSceneScript.keeper.hips, true);

        // Игровая логика
        gc.InitMatch(matchInfo);
        

        // Уничтожаем игровую модель которая была использована только для шаблона во время настройки
        // Расцепляем игровые объекты для сохранения анимации и состояния перед уничтожением
        gameSceneScript.UnpackForChallenge();
        // Moves the results models under the anchor's parent, which is read here before CleanUp
        // destroys the anchor.
        resultsObject.transform.parent = resultsModelsAnchor.parent;
        // The challenge path removes goalContact, while the penalty paths keep it and remove
        // levelObject instead.
        Destroy(goalContact);
    }

    private void ChallengeMP() {
    }

    private void Championship() {

        // Championship, Training and Tutorial share this wiring; they differ in the controller
        // class added, and Tutorial also passes the finger and fade prefabs.
        GameControllerPenalty gc = controlObject.AddComponent<GameControllerPenalty>();
        
        // UI для элементов в игровых событиях (Удержи мяч и т.д. - слева от результата)
        GameObject uiObject = Instantiate(uiPenaltyPrefab) as GameObject;
        // Unlike SPUIControl in the challenge path, this UI gets no level controller or popup
        // link.
        UIControl uiControl = uiObject.GetComponent<UIControl>();
        
        // Установка внутренних зависимостей
        uiControl.control = gc;
        
        uiControl.swipeControl.control = gc;
        
        gc.ball = gameSceneScript.ball;
        gc.keeper = gameSceneScript.keeper;
        // Penalty modes also pass the shooter, the uniforms and the stadium environment element,
        // which the challenge controller does not receive.
        gc.shooter = gameSceneScript.shooter;
        gc.cams = cams;
        gc.uniforms = uniforms;
        gc.resultsModels = resultsObject.GetComponent<ResultsModels>();
        gc.resultsMaterial = uniforms.resultsMat;
        gc.envElement = stadiumEnvElement;
        gc.audioControl = audioControl;
        gc.ui = uiControl;

        // Тени
        shadowController.AddShadow(gameSceneScript.ball.transform, false);
        shadowController.AddShadow(gameSceneScript.keeper.hips, true);
        // Three shadows are registered here: the ball, the keeper's hips and the shooter's hips.
        shadowController.AddShadow(gameSceneScript.shooter.hips, true);

        // Игровая логика
        gc.Init(matchInfo);
        

        // Закрываем игровую модель которая была использована только для шаблона во время настройки
        // Расцепляем игровые объекты для сохранения анимации и состояния перед уничтожением
        gameSceneScript.UnpackForPenalty();
        resultsObject.transform.parent = resultsModelsAnchor.parent;

        // No LevelController is created in penalty modes, so the level object is removed.
        Destroy(levelObject);
    }
    
    private void PenaltyMP() {
    }
    
    private void Training() {
        // Same wiring as Championship, with GameControllerTraining as the controller.
        GameControllerTraining gc = controlObject.AddComponent<GameControllerTraining>();

        GameObject uiObject = Instantiate(uiPenaltyPrefab) as GameObject;
        UIControl uiControl = uiObject.GetComponent<UIControl>();

        uiControl.control = gc;
        
        uiControl.swipeControl.control = gc;
        
        gc.ball = gameSceneScript.ball;
        gc.keeper = gameSceneScript.keeper;
        gc.shooter = gameSceneScript.shooter;
        gc.cams = cams;
        gc.uniforms = uniforms;
        gc.resultsModels = resultsObject.GetComponent<ResultsModels>();
        gc.resultsMaterial = uniforms.resultsMat;
        gc.envElement = stadiumEnvElement;
        gc.audioControl = audioControl;
        gc.ui = uiControl;

        // Тени
        shadowController.AddShadow(gameSceneScript.ball.transform, false);
        shadowController.AddShadow(gameSceneScript.keeper.hips, true);
        shadowController.AddShadow(gameSceneScript.shooter.hips, true);

        // Игровая логика
        gc.Init(matchInfo);
        

        // Закрываем игровую модель которая была использована только для шаблона во время настройки
        // Расцепляем игровые объекты для сохранения анимации и состояния перед уничтожением
        gameSceneScript.UnpackForPenalty();
        resultsObject.transform.parent = resultsModelsAnchor.parent;

        Destroy(levelObject);
    }
    
    private void Tutorial() {
        // Same wiring as Championship, with GameControllerTutorial as the controller plus two
        // extra prefabs.
        GameControllerTutorial gc = controlObject.AddComponent<GameControllerTutorial>();

        GameObject uiObject = Instantiate(uiPenaltyPrefab) as GameObject;
        UIControl uiControl = uiObject.GetComponent<UIControl>();

        uiControl.control = gc;
        
        uiControl.swipeControl.control = gc;
        
        gc.ball = gameSceneScript.ball;
        gc.keeper = gameSceneScript.keeper;
        gc.shooter = gameSceneScript.shooter;
        gc.cams = cams;
        gc.uniforms = uniforms;
        gc.resultsModels = resultsObject.GetComponent<ResultsModels>();
        gc.resultsMaterial = uniforms.resultsMat;
        gc.envElement = stadiumEnvElement;
        gc.audioControl = audioControl;

        // Only the tutorial controller is given the finger and fade prefabs.
        gc.fingerPrefab = fingerPrefab;
        gc.fadePrefab = fadeForTutorialPrefab;
        gc.ui = uiControl;

        // Тени
        shadowController.AddShadow(gameSceneScript.ball.transform, false);
        shadowController.AddShadow(gameSceneScript.keeper.hips, true);
        shadowController.AddShadow(gameSceneScript.shooter.hips, true);

        // Игровая логика
        gc.Init(matchInfo);
        

        // Закрываем игровую модель которая была использована только для шаблона во время настройки
        // Расцепляем игровые объекты для сохранения анимации и состояния перед уничтожением
        gameSceneScript.UnpackForPenalty();
        resultsObject.transform.parent = resultsModelsAnchor.parent;

        Destroy(levelObject);
    }

    private void CleanUp() {
        // Destroy takes effect at the end of the frame, so the anchor and this object are removed
        // only after Awake has finished.
        Destroy(resultsModelsAnchor.gameObject);
        Destroy(gameObject);
    }
}
