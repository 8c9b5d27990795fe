/*
 * Opens one achievement category on touch by passing the controller that category's static array
 * and icon material.
 */
using UnityEngine;

public class AchievementButton : MonoBehaviour
{
	public AchievementsController control;
	public TypeOfAchievement type;
	
	void OnTouchDown()
	{
		if(type == TypeOfAchievement.Penalty)
		{
			control.ShowAchievementsGroup(AchievementsController.penalty, control.penaltyIcon);
		}
		else if(type == TypeOfAchievement.Challenge)
		{
			control.ShowAchievementsGroup(AchievementsController.challenge, control.challengeIcon);
		}
		else
		{
			control.ShowAchievementsGroup(AchievementsController.other, control.otherIcon);
		}
	}
}
