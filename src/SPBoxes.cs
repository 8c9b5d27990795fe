/*
 * When the object named "Ball" hits this box, the box fades out over a second after a one-second
 * delay and then destroys itself. It adds any nonzero reward to the score with a floating label,
 * and has the controller reset the ball and accept the next swipe.
 */
using UnityEngine;

public class SPBoxes : MonoBehaviour {

	public Transform points;
	public int reward;
	
	private GameControllerChallenge GC;
	private Vector3 startPosition;
	
	void Start(){
		GC = GameObject.Find("_GameController").GetComponent<GameControllerChallenge>();
		
		startPosition = points.position;
		startPosition.z -= 2f;
		startPosition.y += 0.5f;
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.collider.name == "Ball"){
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f,"delay", 1f,"time", 1f,"easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onCompleteDestroy"));
			
			if(reward != 0){
			 	GC.IncreaseScore(reward);
				ShowText(reward);
			}
			
			GC.Invoke("BallReset", 0);
			GC.isReadyForSwipe = true;
		}
	}
	
	void onCompleteDestroy(){
		Destroy(gameObject);
	}
	
	void ShowText(int amount){
		Transform temp = (Transform)Instantiate(points); 
		temp.GetComponent<TextMesh>().text = "+"+amount.ToString();
		temp.parent = transform.parent;
		temp.localPosition = startPosition;
		
		// The label fades in over 0.5 s, then Move slides it by (-1, 0.5, 0) and FadeOut hides it;
		// each step starts when the previous tween completes.
		iTween.FadeTo(temp.gameObject, iTween.Hash("alpha", 1f,"time", 0.5f,"oncompletetarget", gameObject, "oncomplete", "Move","easetype", iTween.EaseType.linear, "oncompleteparams", temp.gameObject));
	}
	
	void Move(GameObject temp){
		iTween.MoveBy(temp, iTween.Hash("amount", new Vector3(-1, 0.5f, 0),"speed", 1f, "easetype", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "FadeOut", "oncompleteparams", temp));
	}
	
	void FadeOut(GameObject temp){
		iTween.FadeTo(temp, iTween.Hash("alpha", 0f,"time", 0.5f,"easetype", iTween.EaseType.linear));
	}
}
