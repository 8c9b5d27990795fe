/*
 * Holds one team's standing in a championship group, packs it into a dot-separated string of six
 * integers and back, and orders teams for the group table.
 */
using System;

public class ChampGroupTeam : IComparable
{
    public Nationality nation;
    public int played;
    public int wins;
    public int losses;
    public int pointDiff;
    public bool isPlayer;

    public ChampGroupTeam(Nationality n, bool player)
    {
        nation = n;
        isPlayer = player;
    }

    /// <summary>
    /// Reads the six fields in the order ToString writes them: nation, played, wins, losses, point
    /// difference and player flag, with the first field used as an index into Global.nations. A
    /// field that is not an integer makes int.Parse fail, and fewer than six fields runs off the
    /// array.
    /// </summary>
    public ChampGroupTeam(string data)
    {
        int[] d = Helper.ConvertAll<string, int>(data.Split('.'), delegate (string s) { return int.Parse(s); } );
        nation = Global.nations[d[0]];
        played = d[1];
        wins = d[2];
        losses = d[3];
        pointDiff = d[4];
        isPlayer = d[5] == 1;
    }

    public void Won()
    {
        ++wins;
        ++played;
    }

    public void Lost()
    {
        ++losses;
        ++played;
    }

    public override string ToString()
    {
        return nation.num + "." + played + "." + wins + "." + losses + "." + pointDiff + "." + (isPlayer ? "1" : "0");
    }

    /// <summary>
    /// Sorting with this puts the most wins first and breaks ties by larger point difference. On a
    /// full tie the player's team goes first, and two tied non-player teams compare equal. Played
    /// and losses never affect the order.
    /// </summary>
    public int CompareTo(object obj)
    {
        if(obj is ChampGroupTeam)
        {
            ChampGroupTeam other = obj as ChampGroupTeam;
            if (wins > other.wins) return -1;
            if (wins < other.wins) return 1;
            if (pointDiff > other.pointDiff) return -1;
            if (pointDiff < other.pointDiff) return 1;
            if (isPlayer) return -1;
            if (other.isPlayer) return 1;
            return 0;
        }
        throw new ArgumentException("Object is a wrong type");
    }
}
