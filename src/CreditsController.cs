/*
 * Shows or hides the credits object. Showing first rewinds the roller to its starting position.
 */
using UnityEngine;

public class CreditsController : MonoBehaviour {
    public CreditsRoller roller;

    public void Toggle(bool enabled) {
        if (enabled) {
            this.roller.Reset();
            this.gameObject.SetActive(true);
        } else {
            this.gameObject.SetActive(false);
        }
    }
}
