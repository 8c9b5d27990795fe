/*
 * A tick box on the options window. Init sets the shown state without calling back. A touch
 * invokes the named method on the window, flips the state and shows or hides the tick mark.
 */
using UnityEngine;

public class Checkbox : MonoBehaviour {

    public OptionsWindow control;

    public string callbackMethod;

    public GameObject tickmark;

    bool on;

    public void Init (bool on) {
      this.on = on;
      this.Refresh();
    }

    private void Refresh () {
        this.tickmark.SetActive(this.on);
    }

    private void OnTouchDown() {
      // The callback is invoked by name and does not receive the state; the window flips its own
      // setting.
      this.control.Invoke(this.callbackMethod, 0);
      this.on = !this.on;
      this.Refresh();
    }
}
