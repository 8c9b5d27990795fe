/*
 * Shows a row of challenge choices as a menu pane. Init adds the choice objects to the snapshot
 * list and records their state once. Show initialises each PickChallenge and scales the choices in
 * one after another, then turns input on after 1.5 s. Hide scales them out in reverse order and
 * resets the indicator. After 1.5 s it restores the recorded state and reports that hiding is
 * done.
 */
using UnityEngine;

public class ChallengePane : MMPane {

    public GameObject[] pickChallenge;
    public NationPickIndicator indicator;
    

    public override void Init() {
        base.Init();
        this.objectList.AddRange(this.pickChallenge);
        this.SerializeData();
    }

    public override void Show(string nextAction, string previousAction, string cancelAction) {
        base.Show(nextAction, previousAction, cancelAction);
        
        for (int i = 0; i < pickChallenge.Length; i++) {
            pickChallenge[i].GetComponent<PickChallenge>().Init();
            // Each choice starts 0.1 s after the previous one. With three choices the scale-ins
            // begin at 0, 0.1 and 0.2 s, and all finish well before the 1.5 s ShowingFinished
            // call.
            iTween.ScaleFrom(
              this.pickChallenge[i],
              iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", i*0.1f)
            );
        }
        this.Invoke("ShowingFinished", 1.5f);
    }

    public override void Hide() {
        base.Hide();
        for (int i = pickChallenge.Length - 1; i >= 0; i--) {
            // The delay is reversed, so the last choice shrinks first. With three choices, index 2
            // starts at 0 s and index 0 starts at 0.2 s.
            iTween.ScaleTo(
              this.pickChallenge[i],
              iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", (pickChallenge.Length -1-i)*0.1f)
            );
        }
        this.indicator.Reset();
        // The restore runs only after the scale-out has had time to finish. The objects then go
        // back to the state recorded in Init before the pane is deactivated.
        this.Invoke("DeserializeData", 1.5f);
        this.Invoke("HidingFinished", 1.5f);
    }
}
