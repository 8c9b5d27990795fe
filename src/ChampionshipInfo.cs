/*
 * Runs a single-player championship as a state machine over ChampionshipPhase: a four-team group
 * in which the player plays three rounds while the other match of each round is decided at random,
 * then an eight-slot knockout ladder that narrows to four slots and then two. CreateNew draws the
 * group and saves it. Each finished match goes through AdvancePhase, which updates the standings
 * or brackets, moves the phase on and ends with Save. Save and Load share one PlayerPrefs layout
 * that stores nations by their num, joined with the letter a, in an order that depends on the
 * phase. InitNextMatch copies the current pairing into Global.matchInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChampionshipInfo {
    public Nationality[] groupMembers;
    public Nationality[] quarter;
    public Nationality[] semi;
    public Nationality[] final;
    /// <summary>
    /// Pool of nations still free for GetRandomNation to draw. It loses the player, the group teams
    /// and each drawn nation, so no nation is picked twice.
    /// </summary>
    public List<Nationality> currentNations;
    /// <summary>
    /// Player's slot in the current bracket array: 0 to 7 in quarter, halved to 0 to 3 for semi and
    /// to 0 or 1 for final. The opponent sits in the paired slot, one lower when the slot is odd
    /// and one higher when it is even.
    /// </summary>
    public int playerLadderPos;
    /// <summary>
    /// Once set, later knockout rounds are still built, with the player's bracket slot given to
    /// another nation.
    /// </summary>
    public bool eliminated;
    /// <summary>
    /// Only AdvancePhase assigns this, and it always sets it to true.
    /// </summary>
    public bool hasJustFinished;

    public Nationality playerNation;
    public Nationality currentOpponent;
    public Nationality groupWinner;
    public Nationality champWinner;

    public int currentPlayerScore;
    public int currentOpponentScore;
    
    /// <summary>
    /// Group standings: index 0 is always the player, and index n (1 to 3) is the player's opponent
    /// in group round n.
    /// </summary>
    public ChampGroupTeam[] groupTeams;
    public enum ChampionshipPhase {
        GroupStage,
        Quarter,
        Semi,
        Final,
        Finished,
        Failed
    }

 
    public string groupName;

    public ChampionshipPhase phase;
    /// <summary>
    /// Knockout wins in the current phase; reset to 0 after the quarter and after the semi.
    /// </summary>
    public int roundsWon;
    /// <summary>
    /// In the group stage this is the round (1 to 3) and also the groupTeams index of the player's
    /// opponent. It is reset to 1 when the group ends, and AdvanceRound raises it in knockout
    /// phases.
    /// </summary>
    public int currentRound = 1; 
    
    public ChampionshipInfo()
    {
        // A new list, so removing nations from the pool leaves Global.nations unchanged. The
        // bracket arrays are sized 8, 4 and 2, one slot per team left in that phase.
        currentNations = new List<Nationality>(Global.nations);
        groupMembers = new Nationality[4];
        groupTeams = new ChampGroupTeam[4];
        quarter = new Nationality[8];
        semi = new Nationality[4];
        final = new Nationality[2];
    }
    /// <summary>
    /// SetPlayerNation must run before StartGroup, so that groupTeams[0] gets the player's nation
    /// and that nation leaves the pool before any opponent is drawn.
    /// </summary>
    public static ChampionshipInfo CreateNew(int playerNationNum)
    {
        ChampionshipInfo info = new ChampionshipInfo();
        info.SetPlayerNation(playerNationNum);
        info.StartGroup();
        info.Save();
        return info;
    }

    /// <summary>
    /// If nothing is saved, Load only logs a message, so the object keeps its constructor defaults:
    /// phase GroupStage and empty bracket slots.
    /// </summary>
    public static ChampionshipInfo CreateAndLoad()
    {
        ChampionshipInfo info = new ChampionshipInfo();
        info.Load();
            
        return info;
    }

    /// <summary>
    /// Clear sets this flag to 0, so this returns false after Clear until the next Save.
    /// </summary>
    public static bool CanLoad()
    {
        return PlayerPrefs.GetInt(PrefsConstants.CHAMP_SAVED) == 1;
    }
    public void SetPlayerNation(int num)
    {
        // num must be a valid index into Global.nations.
        playerNation = Global.nations[num];
        currentNations.Remove(playerNation);
    }

    /// <summary>
    /// Reports a 0-0 result. In the group stage that counts as a player loss; in a knockout phase
    /// it counts as no win.
    /// </summary>
    public void AdvancePhase()
    {
        AdvancePhase(0, 0);
    }

    /// <summary>
    /// Returns true only when the player wins the final. Every call ends with Save, even in
    /// Finished or Failed, where nothing else changes.
    /// </summary>
    public bool AdvancePhase(int playerScore, int opponentScore)
    {

        bool unlockAll = false;
        hasJustFinished = true;
        switch (phase) {
        case ChampionshipPhase.GroupStage:
            int randomMargin;
            ChampGroupTeam player;
            ChampGroupTeam opponent;
            
            player = groupTeams[0];
            opponent = groupTeams[currentRound];

            // A tie (diff 0) takes the else branch: the player gets a loss and the opponent a win,
            // and both pointDiff values stay the same.
            int diff = playerScore-opponentScore;
            if(diff > 0) {
                player.pointDiff+=diff;
                opponent.pointDiff-=diff;
                player.Won();
                opponent.Lost();
            } else {
                player.pointDiff+=diff;
                opponent.pointDiff-=diff;
                player.Lost();
                opponent.Won();
            }

            
            // Random.Range with int arguments excludes the upper bound, so the simulated margin is
            // 1, 2 or 3.
            randomMargin = Random.Range(1, 4);
            // The simulated match for the round just played is decided here, keyed by the round
            // number: teams 2 and 3 after round 1, teams 1 and 3 after round 2, and teams 1 and 2
            // after round 3. Together with the player's games this makes every pair meet once.
            if (currentRound == 3)
            {
                phase = ChampionshipPhase.Quarter;

                // Random.Range(0, 2) yields 0 or 1, a fair coin toss for which simulated team
                // wins.
                if (Random.Range(0, 2) == 1)
                {
                    groupTeams[1].Won();
                    groupTeams[1].pointDiff += randomMargin;
                    groupTeams[2].pointDiff -= randomMargin;
                    groupTeams[2].Lost();
                }
                else
                {
                    groupTeams[2].Won();
                    groupTeams[2].pointDiff += randomMargin;
                    groupTeams[1].pointDiff -= randomMargin;
                    groupTeams[1].Lost();
                }

                
                // Runs after the last simulated result so that the sort sees final standings.
                // currentRound then restarts at 1 for the knockout phases.
                AdvanceFromGroup();
                currentRound = 1;
            }
            else
            {
                currentRound++;
                // currentRound has already been raised, so this is the opponent for the next group
                // round.
                currentOpponent = groupTeams[currentRound].nation;

                switch(currentRound) {
                case 2:
                if (Random.Range(0, 2) == 1)
                    {
                        groupTeams[2].Won();
                        groupTeams[2].pointDiff += randomMargin;
                        groupTeams[3].pointDiff -= randomMargin;
                        groupTeams[3].Lost();
                    }
                    else
                    {
                        groupTeams[3].Won();
                        groupTeams[3].pointDiff += randomMargin;
                        groupTeams[2].pointDiff -= randomMargin;
                        groupTeams[2].Lost();
                    }
                    break;
                case 3:
                    if (Random.Range(0, 2) == 1)
                    {
                        groupTeams[1].Won();
                        groupTeams[1].pointDiff += randomMargin;
                        groupTeams[3].pointDiff -= randomMargin;
                        groupTeams[3].Lost();
                    }
                    else
                    {
                        groupTeams[3].Won();
                        groupTeams[3].pointDiff += randomMargin;
                        groupTeams[1].pointDiff -= randomMargin;
                        groupTeams[1].Lost();
                    }
                    break;

                }
            }
            break;
        case ChampionshipPhase.Quarter:
            // A win needs a strictly higher player score, so a tie leaves roundsWon at 0 and
            // eliminates the player. The phase still advances, so the rest of the bracket is
            // drawn.
            AdvanceRound(playerScore > opponentScore);
            if (roundsWon < 1)
            {
                eliminated = true;
            }
            // semi
            phase = ChampionshipPhase.Semi;
            BuildSemiLadder();
            roundsWon = 0;
            break;
        case ChampionshipPhase.Semi:
            AdvanceRound(playerScore > opponentScore);
            if (roundsWon < 1)
            {
                eliminated = true;
            }
            // final
            phase = ChampionshipPhase.Final;
            BuildFinalLadder();
            roundsWon = 0;
            break;
        case ChampionshipPhase.Final:
            AdvanceRound(playerScore > opponentScore);
            // Also checks eliminated because a player knocked out earlier still plays bracket
            // rounds, and winning one of those doesn't make them champion.
            if (roundsWon < 1 || eliminated)
            {
                eliminated = true;
            }
            else
            {
                unlockAll = true;
                champWinner = playerNation;
                // The trophy counter defaults to -1 when absent, so the first title stores 0. Each
                // title adds one until the counter reaches 11; for example, 10 becomes 11, and 11
                // stays 11.
                int unlocks = PlayerPrefs.GetInt("UnlockedTrophy", -1);

                if (unlocks < 11)
                {
                    ++unlocks;
                    Global.unlockedTrophy = unlocks;
                    PlayerPrefs.SetInt("UnlockedTrophy", unlocks);
                }
            }
            
            phase = ChampionshipPhase.Finished;
            break;
        case ChampionshipPhase.Finished:
        case ChampionshipPhase.Failed:
            break;
        }
        Save();
        return unlockAll;
    }

    /// <summary>
    /// Raises currentRound whatever the outcome; roundsWon grows only on a win.
    /// </summary>
    public void AdvanceRound(bool won)
    {
        currentRound ++;
        if (won)
            roundsWon ++;
    }

    /// <summary>
    /// Only changes the phase. Nothing is stored until the next Save or AdvancePhase call.
    /// </summary>
    public void Fail() {
        phase = ChampionshipPhase.Failed;
    }

    /// <summary>
    /// CurrentNations holds nation nums in phase order. In Quarter it holds the four group nations
    /// followed by the eight quarter slots. In Semi it holds the quarter slots followed by the four
    /// semi slots. In Final and Finished the two final slots follow as well. Load reads them back
    /// at fixed offsets 4, 8 and 12.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt(PrefsConstants.CHAMP_SAVED, 1);
        PlayerPrefs.SetInt("CurrentPhase", (int)phase);

        PlayerPrefs.SetInt("PlayerLadderPos", playerLadderPos);
        PlayerPrefs.SetInt("PlayerNation", playerNation.num);
        
        PlayerPrefs.SetInt("RoundsWon", roundsWon);

        string saveString = string.Empty;
        string savedTeams = string.Empty;
        
        

        
        switch(phase)
        {
            case ChampionshipPhase.GroupStage:
                for (int i = 0; i < 3; i++)
                {
                    // savedTeams holds the string form of each ChampGroupTeam, which Load passes
                    // back to the ChampGroupTeam(string) constructor. The last entry gets no
                    // trailing a, so splitting gives four pieces.
                    saveString += groupTeams[i].nation.num + "a";

                    savedTeams += groupTeams[i] + "a";
                }
                saveString += groupTeams[3].nation.num;

                savedTeams += groupTeams[3];
                
                PlayerPrefs.SetString("SavedGroupTeams", savedTeams);
                PlayerPrefs.SetString("GroupName", groupName);

                PlayerPrefs.SetInt("CurrentRound", currentRound);
                break;
            case ChampionshipPhase.Quarter:
                for (int i = 0; i < 4; i++)
                {
                    saveString += groupTeams[i].nation.num + "a";

                    savedTeams += groupTeams[i] + "a";
                }
                
                // Drops the trailing "a" before saving. The "a" added back below comes after
                // that save, so the stored value never has it.
                savedTeams = savedTeams.Substring(0, savedTeams.Length - 1);
                PlayerPrefs.SetString("SavedGroupTeams", savedTeams);
                // When the player is eliminated, the quarter bracket isn't written, and Load skips
                // reading it under the same flag.
                if (!eliminated)
                {
                    savedTeams += "a";
                    foreach (Nationality nation in quarter)
                    {
                        saveString += nation.num + "a";
                    }
                }
                break;
            case ChampionshipPhase.Semi:
                foreach (Nationality nation in quarter)
                {
                    saveString += nation.num + "a";
                }
                foreach (Nationality nation in semi)
                {
                    saveString += nation.num + "a";
                }
                break;
            case ChampionshipPhase.Final:
                foreach (Nationality nation in quarter)
                {
                    saveString += nation.num + "a";
                }
                foreach (Nationality nation in semi)
                {
                    saveString += nation.num + "a";
                }
                foreach (Nationality nation in final)
                {
                    saveString += nation.num + "a";
                }
                break;
            case ChampionshipPhase.Finished:
                foreach (Nationality nation in quarter)
                {
                    saveString += nation.num + "a";
                }
                foreach (Nationality nation in semi)
                {
                    saveString += nation.num + "a";
                }
                foreach (Nationality nation in final)
                {
                    saveString += nation.num + "a";
                }
                break;
        }

        int saveLength = saveString.Length;

        // Removes the trailing separator. Without this, Split('a') in Load would give an empty
        // last piece, which int.Parse rejects.
        if (saveLength > 0 && saveString[saveLength - 1] == 'a')
        {
            saveString = saveString.Substring(0, saveLength - 1);
        }

        PlayerPrefs.SetString("CurrentNations", saveString);

        // Load treats only the value 1 as true.
        PlayerPrefs.SetInt("Eliminated", eliminated.ToBit());
        
       
        PlayerPrefs.SetInt("CurrentRound", currentRound);

        PlayerPrefs.SetInt("CurrentScorePlayer", currentPlayerScore);
        PlayerPrefs.SetInt("CurrentScoreOpponent", currentOpponentScore);

        // PlayerPrefs.Save writes the preferences to disk now rather than waiting for the
        // application to quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Fills this instance from PlayerPrefs. Phase and CurrentRound are read before the switch
    /// because each case derives the current opponent from them.
    /// </summary>
    public void Load()
    {
        if (PlayerPrefs.GetInt(PrefsConstants.CHAMP_SAVED) == 1)
        {
            Global.championship = new ChampionshipInfo();
            phase = (ChampionshipPhase)PlayerPrefs.GetInt("CurrentPhase");
            playerLadderPos = PlayerPrefs.GetInt("PlayerLadderPos");
            playerNation = Global.nations[PlayerPrefs.GetInt("PlayerNation")];

            roundsWon = PlayerPrefs.GetInt("RoundsWon", 0);

            eliminated = PlayerPrefs.GetInt("Eliminated", 0) == 1;
            
            // Each piece between the a separators is a nation num, used as an index into
            // Global.nations.
            Nationality[] nations = Helper.ConvertAll<string, Nationality>(PlayerPrefs.GetString("CurrentNations").Split('a'),
                     s => Global.nations[int.Parse(s)]);
            
            currentRound = PlayerPrefs.GetInt("CurrentRound");

            switch (phase)
            {
                case ChampionshipPhase.GroupStage:
                    groupTeams = Helper.ConvertAll<string, ChampGroupTeam>(PlayerPrefs.GetString("SavedGroupTeams", "0.0.0.0.0.0a0.0.0.0.0.0a0.0.0.0.0.0a0.0.0.0.0.0").Split('a'), s => new ChampGroupTeam(s));

                    
                    for (int i = 0; i < 4; i++)
                    {
                        // Takes the saved group nations out of the pool, the player at index 0
                        // included, so that later draws for the quarter ladder can't repeat them.
                        currentNations.Remove(groupTeams[i].nation);
                    }

                    currentOpponent = groupTeams[currentRound].nation;                   
                    groupName = PlayerPrefs.GetString("GroupName");
                    
                    break;
                case ChampionshipPhase.Quarter:
                    groupTeams = Helper.ConvertAll<string, ChampGroupTeam>(PlayerPrefs.GetString("SavedGroupTeams", "0.0.0.0.0.0a0.0.0.0.0.0a0.0.0.0.0.0a0.0.0.0.0.0").Split('a'), s => new ChampGroupTeam(s));
                    
                    for (int i = 0; i < 4; i++)
                    {
                        currentNations.Remove(groupTeams[i].nation);
                    }
                    
                    if (!eliminated)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            // The quarter nums follow the four group nums in the saved string,
                            // hence the offset of 4.
                            quarter[i] = nations[i+4];
                        }
                    }

                    // Paired slot: position 5 faces slot 4, and position 2 faces slot 3.
                    currentOpponent = quarter[playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1];
                    
                    break;
                case ChampionshipPhase.Semi:
                    for (int i = 0; i < 8; i++)
                    {
                        // In later phases the string starts with the quarter bracket: pieces 0 to
                        // 7 are quarter, 8 to 11 semi and 12 to 13 final.
                        quarter[i] = nations[i];
                    }


                    for (int i = 0; i < 4; i++)
                    {
                        semi[i] = nations[i + 8];
                    }

                    currentOpponent = semi[playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1];
                    break;
                case ChampionshipPhase.Final:
                    for (int i = 0; i < 8; i++)
                    {
                        quarter[i] = nations[i];
                    }


                    for (int i = 0; i < 4; i++)
                    {
                        semi[i] = nations[i + 8];
                    }


                    for (int i = 0; i < 2; i++)
                    {
                        final[i] = nations[i + 12];
                    }

                    // Only two final slots exist, so the opponent is whichever slot the player
                    // doesn't hold.
                    currentOpponent = playerLadderPos == 0 ? final[1] : final[0];
                    break;
                case ChampionshipPhase.Finished:
                    for (int i = 0; i < 8; i++)
                    {
                        quarter[i] = nations[i];
                    }


                    for (int i = 0; i < 4; i++)
                    {
                        semi[i] = nations[i + 8];
                    }


                    for (int i = 0; i < 2; i++)
                    {
                        final[i] = nations[i + 12];
                    }
                        
                    // The winner is the player's slot unless eliminated. At position 0 and not
                    // eliminated, false equals false is not the case, so final[0] wins. At
                    // position 1 and not eliminated, both sides are false, so final[1] wins.
                    // Elimination flips either result.
                    if (eliminated == (playerLadderPos == 0))
                    {
                        champWinner = final[1];

                    }
                    else
                        champWinner = final[0];
                    break;
            }







            currentPlayerScore = PlayerPrefs.GetInt("CurrentScorePlayer");
            currentOpponentScore = PlayerPrefs.GetInt("CurrentScoreOpponent");

        }
        else
            Debug.Log("No data saved");
    }

    /// <summary>
    /// Deletes only CurrentPhase and clears the flag. Other keys remain, but CanLoad and Load
    /// ignore them while the flag is 0.
    /// </summary>
    public static void Clear()
    {
        PlayerPrefs.DeleteKey("CurrentPhase");
        PlayerPrefs.SetInt(PrefsConstants.CHAMP_SAVED, 0);

    }

    /// <summary>
    /// Draws without replacement. The int overload of Random.Range excludes Count, so the index
    /// runs from 0 to Count - 1.
    /// </summary>
    public Nationality GetRandomNation()
    {
        
        int randomIndex = Random.Range(0, currentNations.Count);
        Nationality nation = currentNations[randomIndex];
        currentNations.Remove(nation);
        return nation;
    }

    /// <summary>
    /// The random group letter decides the player's ladder slot later in AdvanceFromGroup. The
    /// first opponent goes in index 1 to match currentRound starting at 1.
    /// </summary>
    public void StartGroup()
    {
        int groupNum = Random.Range(0, 4);
        groupName = groupNum == 0 ? "A" : groupNum == 1 ? "B" : groupNum == 2 ? "C" : "D";

        groupTeams[0] = new ChampGroupTeam(playerNation, true);

        currentOpponent = GetRandomNation();

        groupTeams[1] = new ChampGroupTeam(currentOpponent, false);
        groupTeams[2] = new ChampGroupTeam(GetRandomNation(), false);
        groupTeams[3] = new ChampGroupTeam(GetRandomNation(), false);

    }

    /// <summary>
    /// Sorts a copy of groupTeams by ChampGroupTeam's own ordering and treats the first two entries
    /// as qualifiers; groupTeams keeps its order. won2 is never changed from 0, so a qualifying
    /// player who is not first always gets the runner-up slot.
    /// </summary>
    public void AdvanceFromGroup()
    {
        int won1 = -1;
        int won2 = 0;
        List<ChampGroupTeam> teams = new List<ChampGroupTeam>(groupTeams);
        teams.Sort();

        ChampGroupTeam[] result = teams.ToArray();
        won1 = result[0].isPlayer ? 0 : -1;


        // The player is not in the top two. The group winner and runner-up are recorded, and no
        // ladder is built here.
        if (!result[0].isPlayer && !result[1].isPlayer)
        {

            eliminated = true;
            
            groupWinner = result[0].nation;
            currentOpponent = result[1].nation;
            Debug.Log("ELIMINATED");
        }
        else
        {



            // The group winner (won1 0) takes slot 0, 4, 2 or 6 for groups A to D, the runner-up
            // slot 5, 1, 7 or 3.
            switch (groupName)
            {
                case "A":
                    if (won1 == 0)
                        playerLadderPos = 0;
                    else if (won2 == 0)
                        playerLadderPos = 5;
                    break;
                case "B":
                    if (won1 == 0)
                        playerLadderPos = 4;
                    else if (won2 == 0)
                        playerLadderPos = 1;
                    break;
                case "C":
                    if (won1 == 0)
                        playerLadderPos = 2;
                    else if (won2 == 0)
                        playerLadderPos = 7;
                    break;
                case "D":
                    if (won1 == 0)
                        playerLadderPos = 6;
                    else if (won2 == 0)
                        playerLadderPos = 3;
                    break;
            }

            // The opponent is the other qualifier: the group winner if the player finished second,
            // otherwise the team in second place.
            currentOpponent = result[result[1].isPlayer ? 0 : 1].nation;
            
            StartLadder();
        }
    }

    /// <summary>
    /// Puts the player in playerLadderPos and the current opponent in the paired slot, then fills
    /// the other six slots from the pool. For example, a group C runner-up sits at 7, faces slot 6,
    /// and slots 0 to 5 are drawn at random.
    /// </summary>
    public void StartLadder()
    {

        quarter[playerLadderPos] = eliminated ? groupWinner : playerNation;

        int other = playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1;
        quarter[other] = currentOpponent;

        Debug.Log("Player at: " + playerLadderPos);

        for (int i = 0; i < 8; i++)
        {
            if (i != playerLadderPos && i != other)
                quarter[i] = GetRandomNation();
        }

        Debug.Log("Ladder started");
    }

    public void BuildSemiLadder()
    {
        
        // Halving maps a quarter pair to one semi slot; for example, 4 or 5 becomes 2.
        playerLadderPos /= 2;

        semi[playerLadderPos] = eliminated ? currentOpponent : playerNation;

        Debug.Log("Player at: " + playerLadderPos);

        for (int i = 0; i < 4; i++)
        {
            // Each other semi slot gets the winner of quarter slots 2i and 2i+1, chosen by a coin
            // toss.
            if (i != playerLadderPos)
                semi[i] = Random.Range(0, 2) == 0 ? quarter[i * 2] : quarter[i * 2 + 1];
        }

        currentOpponent = semi[playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1];

    }

    public void BuildFinalLadder()
    {
        
        // After halving, the position is 0 or 1; for example, semi slot 2 becomes final slot 1.
        // The opponent is a coin-toss winner of the other semi pair.
        playerLadderPos /= 2;
        // As in BuildSemiLadder, an eliminated player's slot goes to the current opponent.
        final[playerLadderPos] = eliminated ? currentOpponent : playerNation;

        if (playerLadderPos == 0)
        {
            final[1] = Random.Range(0, 2) == 0 ? semi[2] : semi[3];
            currentOpponent = final[1];
        }
        else
        {
            final[0] = Random.Range(0, 2) == 0 ? semi[0] : semi[1];
            currentOpponent = final[0];
        }
    }

    /// <summary>
    /// True during the group stage, and in Quarter while currentRound is still 1, the value it is
    /// reset to when the group ends.
    /// </summary>
    public bool ShouldShowGroupPane()
    {
        return (phase == ChampionshipPhase.GroupStage || (phase == ChampionshipPhase.Quarter && currentRound == 1));
    }

    public bool IsPlayerChampion()
    {
        // Nationality defines no == operator, so this compares references. It relies on both
        // fields pointing to the same Global.nations entry.
        if (phase == ChampionshipPhase.Finished && champWinner == playerNation)
        {
            return true;
        }
        return false;
    }

    public MatchInfo InitNextMatch()
    {
        // MatchInfo is a class, so these assignments change the shared Global.matchInfo object
        // itself. Scores, stadium and round keep their previous values.
        MatchInfo matchInfo = Global.matchInfo;
        matchInfo.levelMode = LevelMode.Championship;

        matchInfo.player = playerNation;
        matchInfo.opponent = currentOpponent;

        Global.matchInfo = matchInfo;

        return matchInfo;
    }
}
