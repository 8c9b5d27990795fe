/*
 * On touch down, calls NextLevel on the level controller by name.
 */
using UnityEngine;

public class SPNextLevel : MonoBehaviour {
	
	public LevelController control;
	
	void OnTouchDown () {
		this.control.Invoke("NextLevel", 0);
	}
}
