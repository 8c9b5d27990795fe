/*
 * Turns the trophies into a horizontal carousel driven by touch: drags move it, a release snaps it
 * to the nearest trophy, and a quick tap calls control.ChampAction. Trophy i sits at x = 40 *
 * (actualPosition + i) and 30 deeper per step from the centre, and a trophy within 20 of x = 0 is
 * scaled to 1.4.
 */
using UnityEngine;

public class TrophySwipe : MonoBehaviour {

	public Transform[] trophys;
	public MMControl control;
	
	private float actualPosition;
	private float startPosition;
	private float touchDownTime;
	
	public void Init(){
		
		for(int i=0; i<trophys.Length; i++){
			// Init lays the trophies out as if actualPosition were 0; the iTween.Count checks keep
			// a trophy from getting a new scale tween while another is still running on it.
			trophys[i].localPosition = new Vector3(40 * 	i,0, Mathf.Abs(30*i));
			
			if(trophys[i].localPosition.x > -20 && trophys[i].localPosition.x < 20  && iTween.Count(trophys[i].gameObject) == 0){
				iTween.ScaleTo(trophys[i].gameObject, iTween.Hash("scale", Vector3.one* 1.4f,"time", 0.25f,"easetype", "linear"));
			} else {
				if(iTween.Count(trophys[i].gameObject) == 0 && trophys[i].localScale != Vector3.one){
				iTween.ScaleTo(trophys[i].gameObject, iTween.Hash("scale",  Vector3.one,"time", 0.25f,"easetype", "linear"));
				}
			}
		}
	}
	
	void OnTouchDown(){


		CancelInvoke("SetAtNearest");
		// Stores the negated touch x in trophy units, so a drag across the full screen width moves
		// the carousel by trophys.Length positions.
		startPosition =  -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * trophys.Length;
		touchDownTime = Time.time;
	}
	
	void OnTouchDrag(){
		
		// Adds the change since the last event, then clamps to the range 0 down to -(Length - 1).
		// With 4 trophies, actualPosition -3 centres trophy 3.
		actualPosition += startPosition + (Camera.main.ScreenToViewportPoint(Input.mousePosition).x * trophys.Length);
		if(actualPosition > 0){
			actualPosition = 0;
		} else if(actualPosition < -(trophys.Length-1)) {
			actualPosition = -(trophys.Length-1);
		}
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * trophys.Length;

		for(int i=0; i<trophys.Length; i++){
			trophys[i].localPosition = new Vector3(40 * 	(actualPosition+i),0, Mathf.Abs(30*(actualPosition+i)));
			
			if(trophys[i].localPosition.x > -20 && trophys[i].localPosition.x < 20  && iTween.Count(trophys[i].gameObject) == 0){
				iTween.ScaleTo(trophys[i].gameObject, iTween.Hash("scale", Vector3.one* 1.4f,"time", 0.25f,"easetype", "linear"));
			} else {
				if(iTween.Count(trophys[i].gameObject) == 0 && trophys[i].localScale != Vector3.one){
				iTween.ScaleTo(trophys[i].gameObject, iTween.Hash("scale",  Vector3.one,"time", 0.25f,"easetype", "linear"));
				}
			}
		}
	}
	
	void OnTouchUp(){
		SetAtNearest();
		// A release within 0.15 s of touch down counts as a tap.
		if(Time.time - touchDownTime < 0.15f){
			this.control.ChampAction();
		}
	}
	
	void SetAtNearest(){
		
		// Steps 0.004 toward the nearest whole position on each re-invoke until it is within 0.01,
		// then rounds: from -2.3 it takes about 73 steps to reach -2.
		if((actualPosition) - Mathf.RoundToInt(actualPosition) > 0.01){
			actualPosition -= 0.004f;
			Invoke("SetAtNearest", 0.00001f);
		} else if((actualPosition) - Mathf.RoundToInt(actualPosition) < -0.01){
			actualPosition += 0.004f;
			Invoke("SetAtNearest", 0.00001f);	
		} else {
			actualPosition = Mathf.RoundToInt(actualPosition);
		}
		
		for(int i=0; i<trophys.Length; i++){
			trophys[i].localPosition = new Vector3(40 * 	(actualPosition+i),0, Mathf.Abs(30*(actualPosition+i)));
			if(trophys[i].localPosition.x > -20 && trophys[i].localPosition.x < 20  && iTween.Count(trophys[i].gameObject) == 0){
				iTween.ScaleTo(trophys[i].gameObject, iTween.Hash("scale", Vector3.one* 1.4f,"time", 0.25f,"easetype", "linear"));
			} else {
				if(iTween.Count(trophys[i].gameObject) == 0 && trophys[i].localScale != Vector3.one){
				iTween.ScaleTo(trophys[i].gameObject, iTween.Hash("scale", Vector3.one,"time", 0.25f,"easetype", "linear"));
				}
			}
		}
	}
}
