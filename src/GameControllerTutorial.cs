using UnityEngine;

/// <summary>
/// Tutorial: one shot and one save, each shown by a finger hint over a dim overlay, then back to
/// the menu.
/// </summary>
public class GameControllerTutorial : GameControllerPenalty {
	
	public Transform fingerPrefab;
	public GameObject fadePrefab;
	
	private Transform finger;
	private GameObject fade;
	
	public override void Init(MatchInfo matchInfo)
	{
		base.Init(matchInfo);
		ShowHint();
	}
	
	public override void Swipe(Vector2 swipeVector, float swipeTime)
	{
		if (isReadyForSwipe)
		{
			HideHint();
		}
		base.Swipe(swipeVector, swipeTime);
	}
	
	protected override void BallReset()
	{
		HideHint();
		if (playerShooting)
		{
			playerShooting = false;
			InitTurn();
			ShowHint();
		}
		else
		{
			FinishMatch();
		}
	}
	
	public override void FinishMatch()
	{
		Debug.Log("[GCP] Tutorial finished");
		isReadyForSwipe = false;
		AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Freshman");
		Invoke("LeaveMatch", 3f);
	}
	
	/// <summary>
	/// The finger repeats the swipe from where the prefab puts it: straight up for the shot, up and
	/// to the side for the dive.
	/// </summary>
	private void ShowHint()
	{
		fade = Instantiate(fadePrefab) as GameObject;
		finger = Instantiate(fingerPrefab) as Transform;
		Vector3 swipe = playerShooting ? new Vector3(0, 1, 0) : new Vector3(1, 0.5f, 0);
		iTween.MoveBy(finger.gameObject, iTween.Hash("amount", swipe, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}
	
	private void HideHint()
	{
		if (finger)
		{
			Destroy(finger.gameObject);
		}
		if (fade)
		{
			Destroy(fade);
		}
	}
}
