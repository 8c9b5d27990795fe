/*
 * On touch down, calls the method named methodToCall on control by name.
 */
using UnityEngine;

public class SPMenuButton : MonoBehaviour {

	public SPUIControl control;
	public string methodToCall;
	
	void OnTouchDown(){
		this.control.Invoke(methodToCall, 0);
	}
}
