/*
 * Pane shown after elimination from the championship. It records its own GameObject at Init, fades
 * in over 0.5 s on Show and fades out over 0.5 s on Hide. The ready and finished callbacks run at
 * 0.55 s, just after each fade ends.
 */
using UnityEngine;

public class ChampEliminatedPane : MMPane {

    public override void Init() {
      base.Init();
      this.objectList.Add(this.gameObject);
      this.SerializeData();
    }

    public override void Show(string nextAction, string previousAction, string cancelAction) {
      base.Show(nextAction, previousAction, cancelAction);
      iTween.FadeFrom(this.gameObject, 0.0f, 0.5f);
      this.Invoke("ShowingFinished", 0.55f);
    }

    public override void Hide() {
      base.Hide();
      iTween.FadeTo(this.gameObject, 0.0f, 0.5f);
      this.Invoke("DeserializeData", 0.55f);
      this.Invoke("HidingFinished", 0.55f);
    }
}
