using UnityEngine;

/// <summary>
/// Routes only the first touch to the collider it hit at start: OnTouchDown, then OnTouchDrag on
/// moves and OnTouchUp on release, all by SendMessage. An object without the handler makes
/// SendMessage log an error.
/// </summary>
public class STouchSCamController : MonoBehaviour {
	
	
	GameObject managedObject;
	
	public Camera cam;
	
	Touch touch;		
	RaycastHit hit;
	Ray ray;
	public LayerMask layerMask;
	private int layerMaskVal;
	public int distance = 100;			// 3D raycast distance
	
	void Awake() {
		Debug.Log("Mobile Singletouch Singlecam Controller - Enabled");
		Input.multiTouchEnabled = false;	// Disable multi-touch
		layerMaskVal = layerMask.value;
	}
	
	void Start () {
		if(!cam) {
			cam = Camera.main;					// Get main camera
		}
	}
	
	void Update () {
		hit = new RaycastHit();				// Reset raycast hit
		if(Input.touchCount > 0) {
			touch = Input.GetTouch(0);		// Link current touch to first finger
			// A touch that began over nothing sends no messages until the next touch starts.
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				if(managedObject) {
					managedObject.SendMessage("OnTouchUp");		// Send message to object touch up event
					managedObject = null;						// The touch is over: later moves and releases go to no one
				}
			}
			if(touch.phase == TouchPhase.Moved) {
				if(managedObject) {
					managedObject.SendMessage("OnTouchDrag");	// Send message to object touch drag event
				}
			} else if(touch.phase == TouchPhase.Began) {
				ray = cam.ScreenPointToRay(touch.position);					// Cast 3D ray
				// Only objects on layerMask within distance units can receive the touch.
				if (Physics.Raycast (ray, out hit, distance, layerMaskVal)) {		// Verify if it hit something
					managedObject = hit.transform.gameObject;
					managedObject.SendMessage("OnTouchDown");					// Send message to object touch down event
				}
			}
		}
	}

}
