/*
 * Moves this object between random children of levelController named "Shield", one trip after
 * another without end. While it moves, it is parented to the nearest child when within 0.5 units
 * of it and unparented otherwise. Show activates it and starts it from the first child; Hide only
 * deactivates it.
 */
using UnityEngine;

public class SPBooster : MonoBehaviour {

	public Transform levelController;

	
	private void Init(){
		gameObject.SetActive(true);
		
		if(levelController.childCount > 0){
			transform.position = levelController.GetChild(0).position;
			Invoke("MoveToRandom", 0);
		}
	}
	
	private void Check(){
		float minDistance = 9999;
		int nearest = -1;
		
		if(levelController.childCount > 0){
			for(int i=0; i< levelController.childCount; i++){
				if(minDistance > Vector3.Distance(transform.position, levelController.GetChild(i).position)){
					minDistance = Vector3.Distance(transform.position, levelController.GetChild(i).position);
					nearest = i;
				}
			}
			
			if(minDistance < 0.5f){
				transform.parent = levelController.GetChild(nearest);
			} else {
				transform.parent = null;
			}
		}
	}
	
	private void MoveToRandom(){
		if(levelController.childCount > 0){
			int rand = Random.Range(0, levelController.childCount);
			
			while(levelController.GetChild(rand).name != "Shield"){
				rand = Random.Range(0, levelController.childCount);	
			}
			
			// Travel time is 1.5 per unit of distance, which keeps the speed constant. iTween
			// calls Check on each update and MoveToRandom again on completion, and this chains the
			// trips.
			float time = Vector3.Distance(transform.position, levelController.GetChild(rand).position) * 1.5f;
			iTween.MoveTo(gameObject, iTween.Hash("position", levelController.GetChild(rand).position, "isLocal", false, "time", time, "easetype", iTween.EaseType.linear, "onupdatetarget", gameObject, "onupdate", "Check", "oncompletetarget", gameObject, "oncomplete", "MoveToRandom"));
		}
	}
	
	public void Hide(){
		gameObject.SetActive(false);
	}
	
	public void Show(){
		gameObject.SetActive(true);
		Init();
	}
}
