/*
 * Keeps lifetime totals of goals, misses and defenses in PlayerPrefs. It loads them on
 * construction and writes them back in Save, which SendScore calls.
 */
using UnityEngine;
using System.Collections;

public class Player{
	
	public int totalBallsGoal;
	public int totalBallsMissed;
	public int totalBallsDefended;
    public Hashtable stats;

	public Nationality currentNation;

	public Player(){
		Load ();
	}
	public void Save(){
		// Uses the same keys that Load reads, then writes to disk at once.
		PlayerPrefs.SetInt ("PlayerTotalGoals", totalBallsGoal);
		PlayerPrefs.SetInt ("PlayerTotalMisses", totalBallsMissed);
		PlayerPrefs.SetInt("PlayerTotalDefenses", totalBallsDefended);
		PlayerPrefs.Save ();
	}
	public void Load(){
		totalBallsGoal = PlayerPrefs.GetInt ("PlayerTotalGoals", 0);
		totalBallsMissed = PlayerPrefs.GetInt ("PlayerTotalMisses", 0);
		totalBallsDefended = PlayerPrefs.GetInt("PlayerTotalDefenses", 0);
	}

	public void SendScore()
	{
		Save ();
	}
}
