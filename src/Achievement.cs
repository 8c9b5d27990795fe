/*
 * Holds one achievement's fixed data (type, name, description, award) and its unlocked flag. Only
 * IsUnlocked has a setter, which AchievementsController uses when loading saved progress and when
 * unlocking.
 */
using System;

public class Achievement
{
	private string achievementName;
	private string description;
	private TypeOfAchievement typeOfAchievement;
	private int award;
	private bool isUnlocked;
	
	public Achievement(TypeOfAchievement type, string achievementName, string description, int award)
	{
		this.typeOfAchievement = type;
		this.achievementName = achievementName;
		this.description = description;
		this.isUnlocked = false;
		this.award = award;
	}
	
	/// <summary>
	/// Lets the caller choose the starting unlocked state. The four-argument constructor above
	/// always starts locked.
	/// </summary>
	public Achievement(TypeOfAchievement type, string achievementName, string description, int award, bool isUnlocked)
	{
		this.typeOfAchievement = type;
		this.achievementName = achievementName;
		this.description = description;
		this.isUnlocked = isUnlocked;
		this.award = award;
	}
	
	public TypeOfAchievement Type
	{
		get
		{
			return this.typeOfAchievement;
		}
	}
	
	public int Award
	{
		get
		{
			return this.award;
		}
	}
	
	public string Description
	{
		get
		{
			return this.description;
		}
	}
	
	public bool IsUnlocked
	{
		get
		{
			return this.isUnlocked;
		}
		set
		{
			this.isUnlocked = value;
		}
	}
	
	public string AchievementName
	{
		get
		{
			return this.achievementName;
		}
	}
}
