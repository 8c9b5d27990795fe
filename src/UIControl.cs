using UnityEngine;

/// <summary>
/// Penalty HUD: both scores, the round, whose turn it is, the shot banner, the in-match menu and the
/// result pane. MenuButton calls the ...Action methods by name.
/// </summary>
public class UIControl : MonoBehaviour {
	
	public GameControllerPenalty control;
	public SwipeController swipeControl;
	public ShotResultPopup shotResultPopup;
	
	public GameObject hud;
	public TextMesh playerScore;
	public TextMesh opponentScore;
	public TextMesh roundText;
	public TextMesh turnText;
	
	public GameObject menu;
	
	public GameObject resultsPane;
	public TextMesh resultsPlayerScore;
	public TextMesh resultsOpponentScore;
	public TextMesh resultsText;
	
	public void Init(MatchInfo matchInfo)
	{
		hud.SetActive(true);
		menu.SetActive(false);
		resultsPane.SetActive(false);
		
		// Training has no opponent shots and no rounds.
		opponentScore.gameObject.SetActive(!matchInfo.IsTraining());
		roundText.gameObject.SetActive(!matchInfo.IsTraining());
		
		SetScore(0, 0);
		Debug.Log("[UIC] Init");
	}
	
	public void SetScore(int player, int opponent)
	{
		playerScore.text = player.ToString();
		opponentScore.text = opponent.ToString();
	}
	
	public void SetRound(int round)
	{
		roundText.text = "Round " + round;
	}
	
	public void ShowTurn(bool shooting)
	{
		turnText.text = shooting ? "Your turn: shoot" : "Your turn: keep";
	}
	
	public void ShowMatchResults(MatchInfo matchInfo)
	{
		hud.SetActive(false);
		resultsPane.SetActive(true);
		resultsPlayerScore.text = matchInfo.playerGoals.ToString();
		resultsOpponentScore.text = matchInfo.opponentGoals.ToString();
		resultsText.text = matchInfo.HasPlayerWon() ? "You won!" : "You lost";
	}
	
	/// <summary>
	/// Pausing stops the opponent's kick and the turn changes as well, because Invoke runs on
	/// scaled time. The swipe area is off while the menu shows.
	/// </summary>
	public void ShowMenuAction()
	{
		menu.SetActive(true);
		swipeControl.gameObject.SetActive(false);
		Time.timeScale = 0;
	}
	
	void HideMenuAction()
	{
		menu.SetActive(false);
		swipeControl.gameObject.SetActive(true);
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// The in-match menu's quit and the result pane's button.
	/// </summary>
	void QuitToMainAction()
	{
		control.LeaveMatch();
	}
}
