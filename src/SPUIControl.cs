/*
 * Drives the challenge-mode HUD: the countdown clock, the score and balls-left labels, the pause
 * menu, the trophy, the results pane, the pre-match popup and the move to the next challenge. The
 * clock state lives in the timeControl text: SetupTimer or SetTimer writes it as "m:ss", and
 * TimeCount parses it back each second and re-arms itself with Invoke. Pausing sets Time.timeScale
 * to 0, which also holds the pending Invoke, while the popup, reset and restart paths cancel it
 * outright. NextMatchAction steps challengeNum through the level list and, at the end, switches to
 * the next unlocked mode and loads its stadium scene.
 */
using System;
using UnityEngine;

public class SPUIControl : MonoBehaviour
{
    public GameControllerChallenge control;
    public LevelController levelController;
    public int minutes;
    public int seconds;
    public GameObject trophy;
    public GameObject menu;
    public GameObject menuBar;
    public GameObject swipeCanvas;
    public GameObject MPMatchStatus;
    public Material[] trophyMats;
    public TextMesh scoreLeaderboard;
    public TextMesh timeControl;
    public TextMesh ballsLeftText;
    public SwipeController swipeControl;
    public SPMatchStatus matchStatus;
    public SPResultPane resultsPane;
    public ShotResultPopup shotResultPopup;
    public Material[] fontTime;
    public GameObject restartButton;
    public GameObject backToMenu;
    public SPChallengePopup popup;
    public bool opponentLeftMatch;
    private bool readyAtPause;
    
    /// <summary>
    /// Sets up the single-player layout: the status bar starts hidden, the results pane offers the
    /// next challenge instead of a rematch, and the restart button is shown.
    /// </summary>
    public void Init(MatchInfo matchInfo)
    {
        matchStatus.SetNations(matchInfo.player, matchInfo.opponent);
        matchStatus.gameObject.SetActive(false);
        resultsPane.nextChallenge.SetActive(true);
        resultsPane.MPPlayAgain.SetActive(false);
        restartButton.SetActive(true);
        Debug.Log("[SPUIC] Init");
    }

    private void DataTerminated()
    {
        opponentLeftMatch = true;
    }

    public void ShowMatchResults(MatchInfo matchInfo, int score)
    {
        Toggle(false);
        MPMatchStatus.SetActive(false);
        resultsPane.ShowResults(matchInfo, score);
    }

    /// <summary>
    /// Shows or hides the in-match status, the swipe input canvas and the multiplayer status
    /// together, so none of them is left visible alone.
    /// </summary>
    public void Toggle(bool e)
    {
        matchStatus.gameObject.SetActive(e);
        swipeCanvas.SetActive(e);
        MPMatchStatus.SetActive(e);
    }

    /// <summary>
    /// Writes the minutes and seconds fields as "m:ss", with seconds padded below ten (1:05),
    /// because TimeCount parses this text back. In modes without a clock the label is blanked, yet
    /// a tick is still scheduled; that tick only blanks the label again and doesn't re-arm. The
    /// IsInvoking check keeps repeated calls from starting a second countdown.
    /// </summary>
    public void SetupTimer()
    {
        if (control.levelController.currentLevelMode == LevelMode.BallsAndTimeMode || control.levelController.currentLevelMode == LevelMode.OnlyTimeMode)
        {
            if (seconds > 9)
                timeControl.text = minutes.ToString() + ":" + seconds.ToString();
            else
            {
                timeControl.text = minutes.ToString() + ":0" + seconds.ToString();
            }
            scoreLeaderboard.text = control.Score.ToString();
        }
        else
            timeControl.text = string.Empty;


        if (!IsInvoking("TimeCount"))
            Invoke("TimeCount", 1);
    }

    /// <summary>
    /// Cancelling the pending tick keeps an old countdown from running into the next attempt.
    /// </summary>
    public void Reset()
    {
        resultsPane.gameObject.SetActive(false);
        scoreLeaderboard.text = "0";
        CancelInvoke("TimeCount");
        Toggle(false);
    }

    public void SetScore(int amount)
    {
        scoreLeaderboard.text = amount.ToString();
    }

    public void HideScoreLabel()
    {
        scoreLeaderboard.transform.parent.gameObject.SetActive(false);
    }

    void QuitToMainAction()
    {
        control.LeaveMatch();
    }

    public void ShowMenuAction()
    {
        // Resume gives back whether kicking was on (or a ball reset while paused turned it on);
        // the back button pressed again while paused keeps what the first pause found.
        if (!menu.activeSelf)
            readyAtPause = control.isReadyForSwipe;
        menu.SetActive(true);
        // A time scale of zero freezes physics and other scaled-time updates, including the
        // pending TimeCount Invoke, until HideMenuAction sets it back to 1.
        Time.timeScale = 0;
        control.isReadyForSwipe = false;
    }

    public void HideMenuAction()
    {
        menu.SetActive(false);
        Time.timeScale = 1;
        control.isReadyForSwipe |= readyAtPause;
    }

    void RestartMatchAction()
    {
        CancelInvoke("TimeCount");
        levelController.SetTime();
        levelController.booster.transform.parent = null;
        control.RestartMatch();
    }

    void NextMatchAction()
    {
        // challengeNum is zero-based. With 5 levels, challengeNum 4 is the last one, so 5 <= 4 + 1
        // moves on to the next mode. Otherwise the counter goes up by one and the same scene
        // restarts.
        if (levelController.Levels.Count <= Global.matchInfo.challengeNum + 1)
        {
            Global.matchInfo.challengeNum = 0;
            LevelMode mode = Global.matchInfo.levelMode;
            // Only four modes have a successor: OnlyBallsMode leads to OnlyTimeMode in stadium 0,
            // OnlyTimeMode to BallsAndTimeMode in stadium 1, SimonSays to KeepUp in stadium 2, and
            // KeepUp to EndlessMelody in stadium 2. Each step needs its unlockedChallenge slot to
            // differ from -1; otherwise the player leaves the match, with challengeNum already
            // reset to 0.
            if (mode == LevelMode.OnlyBallsMode)
            {
                if (Global.unlockedChallenge[1] != -1)
                {
                    Global.matchInfo.levelMode = LevelMode.OnlyTimeMode;
					Global.matchInfo.stadiumNum = 0;
				}
				else
				{
					QuitToMainAction();
					return;
				}
            }
			else if (mode == LevelMode.OnlyTimeMode)
			{
				if (Global.unlockedChallenge[2] != -1)
				{
					Global.matchInfo.levelMode = LevelMode.BallsAndTimeMode;
					Global.matchInfo.stadiumNum = 1; 
				}
				else
				{
					QuitToMainAction();
					return;
				}
			}
            else if (mode == LevelMode.SimonSays)
            {
                if(Global.unlockedChallenge[4] != -1)
                {
                    Global.matchInfo.levelMode = LevelMode.KeepUp;
                    Global.matchInfo.stadiumNum = 2;
                }
                else
                {
                    QuitToMainAction();
                    return;
                }
            }
            else if (mode == LevelMode.KeepUp)
            {
                if(Global.unlockedChallenge[5] != -1)
                {
                    Global.matchInfo.levelMode = LevelMode.EndlessMelody;
                    Global.matchInfo.stadiumNum = 2;
                }
                else
                {
                    QuitToMainAction();
                    return;
                }
            }
            else
            {
                QuitToMainAction();
                return;
            }
            // Scene names are one-based and two-digit, so stadiumNum 1 loads "Stadium02".
            Application.LoadLevel(string.Format("Stadium{0:00}", Global.matchInfo.stadiumNum + 1));
        }
        else
        {
            Global.matchInfo.challengeNum++;
            control.RestartMatch();
        }
    }

    void LeaveGameAction()
    {
        control.LeaveMatch();
    }

    public void SetTimer(int min, int sec)
    {
        // These locals shadow the minutes and seconds fields, so the fields stay unchanged and
        // only the label is written. Example: SetTimer(0, 7) shows "0:07" with the second font
        // material, while SetTimer(1, 30) leaves the material as it was.
        int minutes = min;
        int seconds = sec;
        if (seconds > 9)
            timeControl.text = minutes.ToString() + ":" + seconds.ToString();
        else
        {
            // The second font material marks the last ten seconds of the match, as in TimeCount.
            timeControl.renderer.material = fontTime[minutes == 0 ? 1 : 0];
            timeControl.text = minutes.ToString() + ":0" + seconds.ToString();
        }
    }
    public void TimeCount()
    {
        // If a tick is already pending, a countdown is running, so an extra direct call returns
        // rather than making the clock tick twice per second.
        if (IsInvoking("TimeCount"))
            return;

        if(control.levelController.currentLevelMode == LevelMode.BallsAndTimeMode || control.levelController.currentLevelMode == LevelMode.OnlyTimeMode)
        {
            // The clock is parsed back from its own label, so the text must hold integers on both
            // sides of a colon, or parsing fails.
            int minutes = int.Parse(timeControl.text.Split(':')[0]);
            int seconds = int.Parse(timeControl.text.Split(':')[1]);

            if (seconds > 0)
            {
                seconds--;
                if (seconds > 9)
                    timeControl.text = minutes.ToString() + ":" + seconds.ToString();
                else
                {
                    // During the last ten seconds of the final minute, each tick pulses the
                    // clock's parent down from 1.1 scale and uses the second font material. Other
                    // single-digit seconds use the first material.
                    if (minutes == 0)
                    {
                        iTween.ScaleFrom(timeControl.transform.parent.gameObject, iTween.Hash("scale", (Vector3.one * 1.1f), "time", 0.9f,
                            "easetype", iTween.EaseType.linear));
                        timeControl.renderer.material = fontTime[1];
                    }
                    else
                    {
                        timeControl.renderer.material = fontTime[0];
                    }
                    timeControl.text = minutes.ToString() + ":0" + seconds.ToString();
                }
                Invoke("TimeCount", 1);
            }
            else
            {
                // Rolling over from 1:00 gives 0:59, and the font material isn't changed here.
                if (minutes > 0)
                {
                    minutes--;
                    seconds = 59;
                    timeControl.text = minutes.ToString() + ":" + seconds.ToString();
                    Invoke("TimeCount", 1);
                }
                else
                {
                    // At 0:00 single player finishes the match. In multiplayer a tie with
                    // MinionScore calls AddTime(15) instead, and this method schedules no further
                    // tick on that path.
                    if (!control.IsMp())
                    {
                        Debug.Log("[UI] Check and Show popup");
                        control.FinishMatch();
                        return;
                    }
                    else
                    {
                        if (control.Score == control.MinionScore)
                            control.AddTime(15);
                        else
                            control.FinishMatch();
                    }
                }
            }
        }
        else
            timeControl.text = string.Empty;
    }

    public void SetTextLabel(string label, int val)
    {
        ballsLeftText.text = label + val.ToString();
    }

    public void SetBallsLeft(int amount)
    {
        ballsLeftText.text = "Balls left: " + amount.ToString();
    }

    public void SetShieldsLeft(int amount)
    {
        ballsLeftText.text = "Shields left: " + amount.ToString();
    }

    public void HideBallsLeft()
    {
        ballsLeftText.text = string.Empty;
    }

    public void HideNextButton()
    {
        resultsPane.nextChallenge.SetActive(false);
        resultsPane.MPPlayAgain.SetActive(false);
    }

    public void ShowNextButton()
    {
        menuBar.SetActive(true);
        GameObject temp = resultsPane.nextChallenge.transform.GetChild(0).gameObject;
        // The child's parent is nextChallenge itself, so this re-activates the button that
        // HideNextButton turned off, while MPPlayAgain stays hidden.
        temp.transform.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Values 0, 1 and 2 pick the matching trophy material; any other value, such as -1, hides the
    /// trophy.
    /// </summary>
    public void ShowTrophy(int num)
    {
        trophy.SetActive(true);
        if(num == 0)
        {
            trophy.renderer.material = trophyMats[0];
        }
        else if (num == 1)
        {
            trophy.renderer.material = trophyMats[1];
        }
        else if (num == 2)
        {
            trophy.renderer.material = trophyMats[2];
        }
        else
        {
            trophy.SetActive(false);
        }
    }

    public void ShowPopup()
    {
        // The countdown is cancelled so the clock can't run while the popup is open; HidePopup
        // then starts the match.
        CancelInvoke("TimeCount");

        popup.gameObject.SetActive(true);
        menuBar.SetActive(false);
        iTween.ScaleTo(popup.gameObject,
                iTween.Hash("scale", new Vector3(2.5f, 1.5f, 1),
                "time", .5f, "easetype", iTween.EaseType.linear));

        if (levelController.currentLevelMode == LevelMode.OnlyBallsMode)
        {            
            popup.SetTitle("balls limit");
            // The thresholds split the ball budget into thirds. Example: 10 balls and 2 shields
            // give step (10 - 2 + 1) / 3 = 3.0 and biases 0, 2, 3, 5, 6, 8.
            float step = (levelController.BallsInLevel() - levelController.ShieldsInLevel() + 1) / 3.0f;
            popup.SetBias(0,
                Mathf.FloorToInt(step - 1),
                Mathf.FloorToInt(step),
                Mathf.FloorToInt(2 * step - 1),
                Mathf.FloorToInt(2 * step),
                Mathf.FloorToInt(3 * step - 1));
        }
        else if (levelController.currentLevelMode == LevelMode.BallsAndTimeMode)
        {
            popup.SetTitle("balls and time limit");                    
            float step = (levelController.BallsInLevel() - levelController.ShieldsInLevel() + 1) / 3.0f;
            popup.SetBias(0,
                Mathf.FloorToInt(step - 1),
                Mathf.FloorToInt(step),
                Mathf.FloorToInt(2 * step - 1),
                Mathf.FloorToInt(2 * step),
                Mathf.FloorToInt(3 * step - 1));
        }
        else if (levelController.currentLevelMode == LevelMode.OnlyTimeMode)
        {
            popup.SetTitle("time limit");
            popup.SetBias(
                levelController.currentCopper,
                levelController.currentSilver,
                levelController.currentGold);
        }
        else if(levelController.currentLevelMode == LevelMode.SimonSays)
        {
            popup.SetTitle("simon says");
            // Thresholds are 70%, 85% and 100% of the sound sequence, rounded up. Example: 4
            // sounds give 3, 4 and 4.
            popup.SetBias(
                Mathf.CeilToInt(levelController.SoundsOrder.Length * 0.7f),
                Mathf.CeilToInt(levelController.SoundsOrder.Length * 0.85f),
                Mathf.CeilToInt(levelController.SoundsOrder.Length)
            );
        }
        else if(levelController.currentLevelMode == LevelMode.KeepUp)
        {
            popup.SetTitle("memory mode");
            popup.SetBias(
                Mathf.CeilToInt(levelController.SoundsOrder.Length * 0.7f),
                Mathf.CeilToInt(levelController.SoundsOrder.Length * 0.85f),
                Mathf.CeilToInt(levelController.SoundsOrder.Length)
            );
        }
        else if(levelController.currentLevelMode == LevelMode.EndlessMelody)
        {
            popup.SetTitle("endless melody");
            popup.SetBias(0, 0, 0);
        }
    }

    public void HidePopup()
    {
        CancelInvoke("TimeCount");
        // The popup is shrunk to zero scale rather than deactivated, and the match starts at once,
        // without waiting for the shrink to finish.
        iTween.ScaleTo(popup.gameObject,
                iTween.Hash("scale", Vector3.zero,
                "time", .5f, "easetype", iTween.EaseType.linear));
        menuBar.SetActive(true);
        control.StartMatch();
    }
}
