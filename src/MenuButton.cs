/*
 * On touch, invokes the named method on a UIControl target.
 */
using UnityEngine;



public class MenuButton : MonoBehaviour {
	
	public UIControl control;
	public string methodToCall;
	
	void OnTouchDown () {
		control.Invoke(methodToCall, 0f);
	}
}
