/*
 * Turns horizontal drags into page changes. A drag more than 5% of the screen width to the right
 * calls PageUp, and one to the left calls PageDown. The start point then resets, so one long drag
 * can turn several pages.
 */
using UnityEngine;

public class NationPickSwiper : MonoBehaviour {

    public NationPickPages control;

    float horizontalThreshold;

    private Vector2 initialPosition;

    void Awake () {
      this.horizontalThreshold = Screen.width * 0.05f;
    }

    void OnTouchDown () {
      initialPosition = Input.mousePosition;
    }

    void OnTouchDrag () {
      float horizontal = Input.mousePosition.x - initialPosition.x;

      if (horizontal > this.horizontalThreshold) {
        this.control.PageUp();
        OnTouchDown();
      } else if (horizontal < -this.horizontalThreshold) {
        this.control.PageDown();
        OnTouchDown();
      }
    }

    void OnTouchUp () {
    }
}
