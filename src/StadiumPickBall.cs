/*
 * A touchable stadium icon that reports taps to StadiumPickPane. It spins by rotSpeed each frame
 * only while selected, because ToggleSelected switches Update on and off.
 */
using UnityEngine;

public class StadiumPickBall : MonoBehaviour {
	
	public StadiumPickPane control;
	
	public int stadiumNum;

	private Transform tf;
	public Vector3 rotSpeed;

	public GameObject padlock;
	private bool unlocked = true;

	private void Awake () {
		tf = transform;

		enabled = false;
		
		if (padlock != null) {
			padlock.transform.SetPositionXY(transform.position);
		}
	}
	
	public void RefreshLockStatus () {
		// Gray level is 1 when unlocked and 0.5 when locked, and the padlock shows only when
		// locked.
		renderer.material.SetGray(unlocked ? 1f : 0.5f);
		if (padlock != null) {
			padlock.SetActive(!unlocked);
		}
	}
	
	public void Depaint () {
		if (padlock != null) {
			padlock.SetActive(false);
		}
	}
	
	void OnTouchDown () {
		control.StadiumPicked(this);
	}
	
	public void ToggleSelected (bool e) {
		enabled = e;
	}
	
	private void Update () {
		tf.Rotate(rotSpeed);
	}
}
