/*
 * Scrolls the achievement bars by drag: touch messages set a per-frame delta that Update applies
 * and clamps.
 */
using UnityEngine;

public class AchievementRoller : MonoBehaviour
{
	public AchievementsController control;
	
	private Vector2 position;
	private Vector2 delta;
	private bool touchedDown;
	
	void Update() 
	{
		if(delta.y != 0 && control.ListCount > 1)
		{
			transform.Translate(0,delta.y,0);
			// The upper limit grows with the item count: 8 cards give (8-2)/2.5 = 2.4.
			transform.localPosition = new Vector3(-0.1f, Mathf.Clamp(transform.localPosition.y, 0, (control.ListCount - 2)/2.5f), 0);
		}
	}
	
	void OnTouchDown()
	{
		touchedDown = true;
	}
	
	void OnTouchDrag()
	{
		if(touchedDown)
		{
			position = Input.mousePosition;
			touchedDown = false;
		}
		
		delta = ((Vector2)Input.mousePosition - position) / 100.0f;
		position = Input.mousePosition;
	}
	
	void OnTouchUp()
	{
		touchedDown = false;
		// Releasing the touch stops scrolling at once.
		delta = Vector2.zero;
	}
}
