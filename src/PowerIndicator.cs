/*
 * Shrinks a bar over a shot's duration. Each frame, Update sets the texture scale and bar height
 * from the ratio of remaining time, and the component disables itself once time runs out. Init
 * must run first to record the starting scale.
 */
using UnityEngine;

public class PowerIndicator : MonoBehaviour {

	public Transform bar;
	public Material barMat;
	
	private Vector3 currentBarScale;
	private Vector2 textureScale;
	
	private float startBarY;
	private float minBarY;
	
	private float timeToTake;
	private float timeTotal;
	
	public void Init () {
		currentBarScale = bar.localScale;
		textureScale = barMat.mainTextureScale;
		
		startBarY = currentBarScale.y;
		minBarY = startBarY * 0.3f;
		
		enabled = false;
	}
	
	public void StartShot (float time) {
		timeTotal = timeToTake = time;
		
		currentBarScale.y = startBarY;
		textureScale.y = 1f;
		barMat.mainTextureScale = textureScale;
		
		enabled = true;
		gameObject.SetActive(true);
	}
	
	public void StopShot () {
		enabled = false;
	}
	
	public void Hide() {
		gameObject.SetActive(false);
	}
	
	void Update () {
		
		if (timeToTake <= 0f) {
			timeToTake = 0f;
			enabled = false;
		}
		
		// Height falls linearly from full to 30%: at ratio 0.5 it is 0.5 × 0.7 + 0.3 = 0.65 of the
		// start.
		float ratio = timeToTake / timeTotal;
		
		textureScale.y = ratio;
		barMat.mainTextureScale = textureScale;
		
		currentBarScale.y = ratio * startBarY * 0.7f + minBarY;
		bar.localScale = currentBarScale;
		
		timeToTake -= Time.deltaTime;
	}
}
