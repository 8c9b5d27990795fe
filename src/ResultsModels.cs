/*
 * Shows or hides the results scene, setting the animator's Won and Lost flags to opposite values,
 * and keeps at most one of two notices visible.
 */
using UnityEngine;

public class ResultsModels : MonoBehaviour {

    public Animator player;
    
    public GameObject restartNotice;
    public GameObject opponentLeftNotice;

    public void Enable(bool won) {
        gameObject.SetActive(true);
        player.SetBool("Won", won);
        player.SetBool("Lost", !won);
    }

    public void Disable() {
        // Hiding also clears both notices, so the next Enable starts without either notice
        // showing.
        gameObject.SetActive(false);
        
        restartNotice.SetActive(false);
        opponentLeftNotice.SetActive(false);
    }

    public void ShowRestartNotice() {
        restartNotice.SetActive(true);
        opponentLeftNotice.SetActive(false);
    }

    public void ShowOpponentLeftNotice() {
        restartNotice.SetActive(false);
        opponentLeftNotice.SetActive(true);
    }
}
