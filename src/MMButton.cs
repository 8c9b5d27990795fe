/*
 * A touch invokes the configured method on the menu controller by name.
 */
using UnityEngine;

public class MMButton : MonoBehaviour {
    public MMControl control;

    public string methodToCall;

    private void OnTouchDown() {
        this.control.Invoke(this.methodToCall, 0);
    }
}
