using UnityEngine;

/// <summary>
/// The menu's windows, shown one at a time over the current pane. The back button closes the open
/// window; with none open it goes on to the pane.
/// </summary>
public class WindowManager : MonoBehaviour {

    public MMControl control;

    public GameObject quitPrompt;
    public GameObject appRater;
    public GameObject tutorialPrompt;
    public GameObject options;
    public CreditsController credits;
    public AchievementsController achievements;

    private GameObject openWindow;

    private void Open(GameObject window) {
        this.Close();
        this.openWindow = window;
        window.SetActive(true);
    }

    /// <summary>
    /// The close buttons of the quit prompt, the rater and the options window.
    /// </summary>
    public void Close() {
        if (this.openWindow != null) {
            this.openWindow.SetActive(false);
            this.openWindow = null;
        }
    }

    public void CancelAction() {
        if (this.openWindow == this.credits.gameObject) {
            this.HideCredits();
        } else if (this.openWindow == this.achievements.gameObject) {
            this.HideAchievements();
        } else if (this.openWindow != null) {
            this.Close();
        } else {
            this.control.CancelAction();
        }
    }

    public void ShowQuitPrompt() {
        this.Open(this.quitPrompt);
    }

    public void ShowAppRater() {
        this.Open(this.appRater);
    }

    /// <summary>
    /// The rater's rate button opens the store page and closes the window.
    /// </summary>
    public void RateFromAppRater() {
        this.control.RateApp();
        this.Close();
    }

    public void ShowTutorialPrompt() {
        this.Open(this.tutorialPrompt);
    }

    public void HideTutorialPrompt() {
        this.Close();
    }

    public void ShowOptions() {
        this.Open(this.options);
    }

    public void ShowCredits() {
        this.Close();
        this.openWindow = this.credits.gameObject;
        this.credits.Toggle(true);
    }

    public void HideCredits() {
        this.openWindow = null;
        this.credits.Toggle(false);
    }

    public void ShowAchievements() {
        this.Close();
        this.openWindow = this.achievements.gameObject;
        this.achievements.ShowAchievements();
    }

    public void HideAchievements() {
        this.openWindow = null;
        this.achievements.HideAchievements();
    }
}
