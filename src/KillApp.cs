using UnityEngine;

public class KillApp : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// On Android the back button arrives as Escape.
		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.Quit();
		}
	}
}
