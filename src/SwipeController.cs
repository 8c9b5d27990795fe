using UnityEngine;

/// <summary>
/// Swipe area of a match: a touch the controller accepts becomes a swipe vector in screen pixels
/// and the seconds the finger took.
/// </summary>
public class SwipeController : MonoBehaviour {

	public GameControllerBase control;

	/// <summary>
	/// Shorter swipes, in pixels, count as a cancelled swipe.
	/// </summary>
	public float minSwipeLength = 10f;

	private bool swiping;
	private Vector2 startPosition;
	private float startTime;

	void OnTouchDown () {
		swiping = control.SwipeStarted();
		startPosition = Input.mousePosition;
		startTime = Time.time;
	}

	/// <summary>
	/// The touch controller sends each move; a swipe is measured from where the finger went down
	/// to where it comes up.
	/// </summary>
	void OnTouchDrag () {
	}

	void OnTouchUp () {
		if (!swiping) {
			return;
		}
		swiping = false;

		Vector2 swipeVector = (Vector2)Input.mousePosition - startPosition;
		if (swipeVector.magnitude < minSwipeLength) {
			control.SwipeCancelled();
		} else {
			control.Swipe(swipeVector, Time.time - startTime);
		}
	}
}
