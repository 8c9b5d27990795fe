/*
 * Forwards a touch to a named method on the assigned behaviour.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	
	public MonoBehaviour control;
	public string methodToCall;
	
	void OnTouchDown () {
		control.Invoke(methodToCall, 0f);
	}
}
