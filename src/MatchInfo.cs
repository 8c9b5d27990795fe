/*
 * Holds one penalty shootout's two nations, its LevelMode and per-side goal, save and miss
 * tallies. It also loads those tallies from an array, judges the result, builds share text and a
 * compact digit string, and loads the stadium scene.
 */
using UnityEngine;

public class MatchInfo {

    public Nationality player;
    public Nationality opponent;
    public LevelMode levelMode;
    
    public int round;
    
    public int playerGoals;
    public int playerSaves;
    public int playerMisses;
    
    public int opponentGoals;
    public int opponentSaves;
    public int opponentMisses;

    public int stadiumNum;

    public int challengeNum;
   

    /// <summary>
    /// Starts with nations 0 and 1 and stadium 0 until callers set their own values.
    /// </summary>
    public MatchInfo()
    {
        player = Global.nations[0];
        opponent = Global.nations[1];
        challengeNum = 0;
        stadiumNum = 0;
    }

    public bool isMP
    {
        get { return false; }
    }

    public bool isChampionship
    {
        get { return levelMode == LevelMode.Championship; }
    }

    /// <summary>
    /// Draws again from 0 to 15 until the number differs from the player in Global.matchInfo, not
    /// this object's player.
    /// </summary>
    public Nationality PickRandomNation()
    {
        int number;
        do
        {
            number = Random.Range(0, 16);
        }
        while (number == Global.matchInfo.player.num);
        return Global.nations[number];
    }

    public void StartMatch()
    {
        // The format pads to two digits, so stadiumNum 0 loads "Stadium01".
        Application.LoadLevel(string.Format("Stadium{0:00}", stadiumNum + 1));
    }


    public bool IsTraining()
    {
        return levelMode == LevelMode.Training;
    }

    /// <summary>
    /// The array holds the opponent's goals, saves and misses at 0 to 2 and the player's at 3 to 5.
    /// ScoresToString writes player fields first, so its order differs from this one.
    /// </summary>
    public void LoadScores(int[] scores)
    {
        playerGoals = scores[3];
        playerSaves = scores[4];
        playerMisses = scores[5];

        opponentGoals = scores[0];
        opponentSaves = scores[1];
        opponentMisses = scores[2];
    }

    public string ScoresToString()
    {
        return string.Format("{0}.{1}.{2}.{3}.{4}.{5}",
                                playerGoals,
                                playerSaves,
                                playerMisses,
                                opponentGoals,
                                opponentSaves,
                                opponentMisses);
    }

    
    /// <summary>
    /// Clears round and tallies only; nations, mode and stadium are kept.
    /// </summary>
    public void Reset() {
        round = 0;
        playerGoals = playerMisses = playerSaves = 0;
        opponentGoals = opponentMisses = opponentSaves = 0;
    }

    public bool CheckForDraw()
    {
        return playerGoals == opponentGoals;
    }

    /// <summary>
    /// A draw counts as not won, so ToShareString reports it as a loss.
    /// </summary>
    public bool HasPlayerWon()
    {
        return playerGoals > opponentGoals;
    }

    public string ToShareString() {
        if (HasPlayerWon()) {
            return "I won as " + player.GetShareNationName() + " against " + opponent.GetShareNationName() + " " + playerGoals + " to " + opponentGoals + " in penalty kicks!";
        }
        else {
            return "I lost as " + player.GetShareNationName() + " against " + opponent.GetShareNationName() + " " + playerGoals + " to " + opponentGoals + " in penalty kicks :(";
        }
    }

    public string ToSendableString() {
        // Three two-digit fields: stadium 2, opponent 5 and player 13 give "020513".
        return string.Format("{0:00}{1:00}{2:00}", stadiumNum, opponent.num, player.num);
    }

    public bool CheckChances
    {
        get
        {
            // Each side has five balls. With 2 player misses and 1 player save, 2 balls remain; if
            // opponentGoals is 3, then 2 < 3 and this returns true.
            if (round > 5)
                return false;

            int playerUnplayedBalls = 5 - playerMisses - playerSaves;
            int opponentUnplayedBalls = 5 - opponentMisses - opponentSaves;

            if (playerUnplayedBalls < opponentGoals ||
                opponentUnplayedBalls < playerGoals)
                return true;
        
            return false;
        }
    }

    public static MatchInfo DebugMatch()
    {
        MatchInfo matchInfo = new MatchInfo();
        matchInfo.challengeNum = 0;
        matchInfo.levelMode = LevelMode.Training;
        matchInfo.player = Global.nations[0];
        matchInfo.opponent = Global.nations[1];

        return matchInfo;
    }
}
