using UnityEngine;

/// <summary>
/// Swipe area: every 5% of screen width dragged turns one page and restarts the measure.
/// </summary>
public class NationPickSwiper : MonoBehaviour {

    public NationPickPages control;

    float horizontalTreshold;

    private Vector2 initialPosition;

    void Awake () {
      this.horizontalTreshold = Screen.width * 0.05f;
    }

    void OnTouchDown () {
      initialPosition = Input.mousePosition;
    }

    void OnTouchDrag () {
      float horizontal = Input.mousePosition.x - initialPosition.x;

      if (horizontal > this.horizontalTreshold) {
        this.control.PageUp();
        OnTouchDown();
      } else if (horizontal < -this.horizontalTreshold) {
        this.control.PageDown();
        OnTouchDown();
      }
    }

    void OnTouchUp () {
    }
}
