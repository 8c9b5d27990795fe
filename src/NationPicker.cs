/*
 * One flag slot in the nation grid. Paint shows the given nation or hides the slot when the number
 * is past Nations.count. A touch selects the nation only if released within 1.5% of the screen
 * width of where it started. A drag past 5% turns the page instead: rightward calls PageDown and
 * leftward calls PageUp, and the touch can no longer select.
 */
using UnityEngine;

public class NationPicker : MonoBehaviour {

    public NationPickPages control;

    public int nationNum;

    private bool validTouch;

    float horizontalSwipeThreshold;
    float horizontalTouchThreshold;

    private Vector2 initialPosition;

    void Awake () {
      this.horizontalSwipeThreshold = Screen.width * 0.05f;
      this.horizontalTouchThreshold = Screen.width * 0.015f;
    }

    public void Paint (int nationNum) {
      // The last page can run past the nation count; those slots are hidden and keep their
      // previous nationNum.
      if (nationNum < Nations.count) {
        this.nationNum = nationNum;
        var nat = Global.nations[nationNum];

        this.transform.SetEulerY(nat.displayRotation);
        this.renderer.material.mainTexture = nat.GetFlagTexture();
        // Collider and renderer are set together, so hidden slots take no touches.
        this.renderer.enabled =
        this.collider.enabled = true;
      } else {
        this.renderer.enabled =
        this.collider.enabled = false;
      }
    }

    void OnTouchDown () {
      this.validTouch = true;
      this.initialPosition = Input.mousePosition;
    }

    void OnTouchDrag () {
      float horizontal = Input.mousePosition.x - initialPosition.x;

      if (horizontal >= this.horizontalSwipeThreshold) {
        this.control.PageDown();
        // Resetting the start point lets a continued drag turn another page after a further 5%.
        this.initialPosition = Input.mousePosition;
        this.validTouch = false;
      } else if (horizontal <= -this.horizontalSwipeThreshold) {
        this.control.PageUp();
        this.initialPosition = Input.mousePosition;
        this.validTouch = false;
      }

    }

    void OnTouchUp () {
      // The renderer check ignores releases on hidden slots. validTouch is cleared after each
      // release, whether or not a nation was chosen.
      if (validTouch && this.renderer.enabled) {
        if(Mathf.Abs(Input.mousePosition.x - this.initialPosition.x) <= this.horizontalTouchThreshold) {
          this.control.SetNation(this);
        } 

        this.validTouch = false;
      }
    }
}
