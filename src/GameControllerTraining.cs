using UnityEngine;

/// <summary>
/// Training: the player shoots again and again and the goals are counted. It never ends by itself;
/// the player leaves through the in-match menu.
/// </summary>
public class GameControllerTraining : GameControllerPenalty {
	
	/// <summary>
	/// No keeping turns and no rounds: every reset is the player's next shot.
	/// </summary>
	protected override void BallReset()
	{
		AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Work it out");
		InitTurn();
	}
}
