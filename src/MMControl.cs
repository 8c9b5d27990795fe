/*
 * Controls the menu scene. Awake sets timing, fades the scene in and picks the first pane from the
 * run counter and championship state. Switching panes takes two steps: SwitchToPane records
 * pendingPane and hides the current pane, then that pane calls CurrentMenuHidingFinished when its
 * hide ends, which shows the pending pane. Each pane gets method names for next, previous and
 * cancel; panes and buttons invoke these on this object by name, which is how the private methods
 * here are reached. Matches start by fading the screen to opaque and loading shortly after.
 */
using UnityEngine;

public class MMControl : MonoBehaviour {

    public GameObject fader;
    public GameObject faderLoadingText;

    public Panes panes;

    /// <summary>
    /// Written by SwitchToPane and read when the current pane finishes hiding. It is reset to Main
    /// after each switch.
    /// </summary>
    private Pane pendingPane;

    /// <summary>
    /// Transition and None have no case in CurrentMenuHidingFinished, so they fall to the default
    /// branch and show the main pane.
    /// </summary>
    private enum Pane {
      Main,
      NationPick,
      ChampGroup,
      ChampLadder,
      ChampLoad,
      ChampEliminated,
      ChampWon,
      Transition,
      None,
      Challenge
    }

    MMPane currentPane;
    public WindowManager windowManager;

    private void Awake() {
        Global.Init();

        AdsHandler.DisplayWithoutRotation(KeyStore.placementNameBanner, true);

        Application.targetFrameRate = 60;
        Time.timeScale = 1.0f;
        // Gives 100 physics steps per second of game time.
        Time.fixedDeltaTime = 0.01f;

        this.fader.SetActive(true);
        // The fader starts active and fades to transparent over 0.3 s. Its collider stays off
        // until FadeOutAndLoadMatch turns it on again.
        this.fader.collider.enabled = false;
        iTween.FadeTo(this.fader, 0.0f, 0.3f);

        // The first launch, when RunCounter is missing or 0, goes to nation pick and records that
        // it has run.
        if (PlayerPrefs.GetInt("RunCounter", 0) == 0) {
            PlayerPrefs.SetInt("RunCounter", 1);
            SwitchToPane(Pane.NationPick);
        } else if (Global.championship != null) {
            // After a championship match the checks run in order: eliminated, champion, group
            // stage, then ladder. Without a just-finished match the main pane opens.
            if (Global.championship.hasJustFinished == true) {
                if (Global.championship.eliminated) {
                    SwitchToPane(Pane.ChampEliminated);
                } else if (Global.championship.IsPlayerChampion()) {
                    SwitchToPane(Pane.ChampWon);
                } else if (Global.championship.ShouldShowGroupPane()) {
                    SwitchToPane(Pane.ChampGroup);
                } else {
                    SwitchToPane(Pane.ChampLadder);
                }
            } else {
                SwitchToPane(Pane.Main);
            }
            // The flag is cleared, so a later return to the menu opens the main pane unless a new
            // match sets it again.
            Global.championship.hasJustFinished = false;
        } else {
            SwitchToPane(Pane.Main);
        }

        AchievementsController.LoadAchievements();

        // The full-screen entry ad is shown at most once while Global.entry holds; the flag is
        // then cleared and the placement cached again.
        if (Global.entry && Global.adCatche) {
            BurstlyAds.showAd(KeyStore.placementNameFullscreenEntry);
            Global.entry = false;
            BurstlyAds.cacheAd(KeyStore.placementNameFullscreenEntry);
        }
    }

    private void BurstlyRequestFailed(string placement) {
        // If the entry placement fails while the entry flag is still set, the flag is cleared so
        // Awake's entry ad condition no longer holds.
        if (placement == KeyStore.placementNameFullscreenEntry && Global.entry) {
            Global.entry = false;
        }
    }

    private void BurstlyAdCatched(string placement) {
        // When the entry placement is cached while the entry flag is still set, the flag is
        // cleared and the ad is displayed at once.
        if (placement == KeyStore.placementNameFullscreenEntry && Global.entry) {
            Global.entry = false;

            AdsHandler.DisplayWithoutRotation(placement, false);
        }
    }

    private void OnDestroy() {
    }

    private void SwitchToPane(Pane pane) {

        this.pendingPane = pane;

        Debug.Log("Switch request to: " + pane);

        // With a pane showing, the switch waits for that pane's HidingFinished. With none, as on
        // the first call from Awake, the new pane is shown at once.
        if (currentPane) {
            currentPane.Hide();
        } else {
            this.CurrentMenuHidingFinished();
        }
    }

    //called by currentPane when hiding finished
    public void CurrentMenuHidingFinished() {
        Debug.Log("Hiding finished, loading: " + this.pendingPane);

        switch (this.pendingPane) {
        case Pane.Main:
            this.currentPane = this.panes.main;
            // Only the main pane sets the screen never to sleep.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            this.panes.main.Show();
            break;

        case Pane.NationPick:
            this.currentPane = this.panes.nationPick;
            // This is the only pane shown with the four-argument Show.
            this.panes.nationPick.Show("ShowMain", "ShowMain", "ShowMain", false);
            break;

        case Pane.ChampGroup:
            this.currentPane = this.panes.champGroup;
            this.panes.champGroup.Show("ExitFromGroupPane", "ShowMain", "ShowMain");
            break;

        case Pane.ChampLadder:
            this.currentPane = this.panes.champLadder;
            this.panes.champLadder.Show("Game", "ShowMain", "ShowMain");
            break;

        case Pane.ChampLoad:
            this.currentPane = this.panes.champLoad;
            this.panes.champLoad.Show(null, "ShowMain", "ShowMain");
            break;

        case Pane.ChampWon:
            this.currentPane = this.panes.champWon;
            this.panes.champWon.Show(null, "ShowMain", "ShowMain");
            // The saved championship is cleared as the win or elimination pane appears.
            ChampionshipInfo.Clear();
            break;

        case Pane.ChampEliminated:
            this.currentPane = this.panes.champEliminated;
            this.panes.champEliminated.Show(null, "ShowMain", "ShowMain");
            ChampionshipInfo.Clear();
            break;
        case Pane.Challenge:
            this.currentPane = this.panes.challengePane;
            this.panes.challengePane.Show("Game", "ShowMain", "ShowMain");
            break;
        default:
            Debug.Log("[MMC] Unindentified menu pending:" + pendingPane);
            this.currentPane = this.panes.main;
            this.panes.main.Show();
            break;
        }

        // After any switch, a stray hiding callback would show the main pane.
        this.pendingPane = Pane.Main;
    }

    private void ShowMain() {
        this.SwitchToPane(Pane.Main);
    }

    //nationpick pane callback
    private void NationPickAction() {
        this.SwitchToPane(Pane.NationPick);
    }

    /// <summary>
    /// Training skips any pane and goes straight to the match fade-out.
    /// </summary>
    public void TrainingAction() {
        this.Game();
    }

    public void ChallengeAction() {
        this.SwitchToPane(Pane.Challenge);
    }

    /// <summary>
    /// A saved championship is resumed if it can be loaded; otherwise a new one starts.
    /// </summary>
    public void ChampAction() {
        if (ChampionshipInfo.CanLoad()) {
            Global.LoadChampionship();

            // The same outcome order as in Awake is used: eliminated, then champion, otherwise the
            // load pane.
            if (Global.championship.eliminated) {
                SwitchToPane(Pane.ChampEliminated);
            } else if (Global.championship.IsPlayerChampion()) {
                SwitchToPane(Pane.ChampWon);
            } else {
                SwitchToPane(Pane.ChampLoad);
            }
        } else {
            this.StartChamp();
        }
    }

    public void ExitFromGroupPane() {
        var champ = Global.championship;

        if (champ != null) {
            // During the group stage the next match starts; in later phases the ladder is shown.
            // With no championship, nothing happens.
            if (champ.phase == ChampionshipInfo.ChampionshipPhase.GroupStage) {
                this.Game();
            } else {
                this.SwitchToPane(Pane.ChampLadder);
            }
        }
    }

    public void StartChamp() {
        Global.NewChampionship(Global.PlayerNationNum);
        this.SwitchToPane(Pane.ChampGroup);
    }

    public void EraseChampAndShowMain() {
        ChampionshipInfo.Clear();
        this.SwitchToPane(Pane.Main);
    }

    public void LoadChampionship() {
        // Expects Global.championship to be set, since it is read with no null check.
        if (Global.championship.phase == ChampionshipInfo.ChampionshipPhase.GroupStage) {
            this.SwitchToPane(Pane.ChampGroup);
        } else {
            this.SwitchToPane(Pane.ChampLadder);
        }
    }

    public void StartNewChampionship() {
        // Clears the stored championship before creating a new one for the player's nation.
        ChampionshipInfo.Clear();
        Global.NewChampionship(Global.PlayerNationNum);
        this.SwitchToPane(Pane.ChampGroup);
    }

    public void Game() {
        // In championship mode the next match is prepared before the fade, so LoadMatch starts it.
        if (Global.matchInfo.levelMode == LevelMode.Championship) {
            Global.championship.InitNextMatch();
        }

        this.FadeOutAndLoadMatch();
    }

    public void FadeOutAndLoadMatch() {
        // The fader's collider turns on to catch touches while the screen fades to opaque over 0.5
        // s. The load runs at 0.6 s, after the fade is complete.
        this.fader.collider.enabled = true;
        this.faderLoadingText.SetActive(true);
        iTween.FadeTo(this.fader, 1.0f, 0.5f);

        this.Invoke("LoadMatch", 0.6f);
    }

    private void LoadMatch() {
        Global.matchInfo.StartMatch();
    }

    void Update() {
        // The Escape key, which is the Android back button, goes to the window manager rather than
        // straight to the current pane.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            this.windowManager.CancelAction();
        }

        // When the rating dialog flag is raised, the rater window is shown once and the app is
        // marked as rated, both in memory and in PlayerPrefs.
        if (AppRate.isDialogVisible) {
            this.windowManager.ShowAppRater();
            AppRate.isDialogVisible = false;
            AppRate.isRated = true;
            PlayerPrefs.SetString("isRated", "true");
        }
    }

    //Global back method, used for ANDROID
    public void CancelAction() {
        // Forwards back to the current pane, which acts only if its cancel name is set and it has
        // finished showing.
        if (this.currentPane != null) {
            this.currentPane.CancelAction();
        }
    }

    private void DebugAdvanceChamp() {
        if (Global.championship != null) {
            // Advances the championship with the arguments 5 and 3, then reloads the Menu scene so
            // Awake routes by the new state.
            Global.championship.AdvancePhase(5, 3);
            Application.LoadLevel("Menu");
        }
    }

    private void AcceptTutorialPrompt() {
        // Builds a tutorial match in stadium 0 with the player's nation and replaces the global
        // match info before fading out.
        MatchInfo matchInfo = new MatchInfo();
        matchInfo.stadiumNum = 0;
        matchInfo.player = Global.nations[Global.PlayerNationNum];
        matchInfo.levelMode = LevelMode.Tutorial;
        Global.matchInfo = matchInfo;
        this.windowManager.HideTutorialPrompt();
        this.FadeOutAndLoadMatch();
    }

    private void RejectTutorialPrompt() {
        this.windowManager.HideTutorialPrompt();
    }

    public void QuitGame() {
        Debug.Log("Exiting game");
        // Shows the exit ad and quits 2 s later.
        BurstlyAds.showAd(KeyStore.placementNameFullscreenExit);
        this.Invoke("KillApplication", 2.0f);
    }

    public void RateApp() {
        Debug.Log("Application Rate");
        Application.OpenURL(KeyStore.GoogleUrl);
    }

    public void ShopOption() {
        GoogleIAB.purchaseProduct(KeyStore.sku);
    }

    private void KillApplication() {
        Application.Quit();
    }

    public void UnregisterFlurry(string message) {
        Debug.Log("FLURRY: " + message);
    }
}
