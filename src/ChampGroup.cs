/*
 * Fills one standings row from a ChampGroupTeam. It writes the nation name, matches played, wins,
 * losses and point difference as text, and tints the row underlay to mark the player's team.
 */
using UnityEngine;

public class ChampGroup : MonoBehaviour {
    public TextMesh teamName;
    public TextMesh played;
    public TextMesh wins;
    public TextMesh losses;
    public TextMesh pointDiff;

    public Renderer underlay;
    private Color lightGreen = new Color(0.8f, 1.0f, 0.8f, 1.0f);
    private Color white = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    public void FillInfo(ChampGroupTeam info) {
        teamName.text = info.nation.GetShareNationName();
        played.text = info.played.ToString();
        wins.text = info.wins.ToString();
        losses.text = info.losses.ToString();
        pointDiff.text = info.pointDiff.ToString();

        // The white branch matters: a row filled again for a non-player team loses any green left
        // from an earlier fill.
        if (info.isPlayer) {
            underlay.material.color = lightGreen;
        } else {
            underlay.material.color = white;
        }
    }
}
