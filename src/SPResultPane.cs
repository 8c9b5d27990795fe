/*
 * Shows the end-of-match result pane with the player's score and a staged intro animation. Awake
 * saves the layout of the bars and the underlay, and ShowResults restores it before tweening, so
 * each showing starts from the same layout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SPResultPane : MonoBehaviour {
	public TextMesh 	goalsPlayer;
	public GameObject 	nextChallenge;
	public GameObject 	MPPlayAgain;
	public GameObject 	playAgain;
	public Renderer 	result;
	public Material	 	resultWinMat;
	public Material 	resultLoseMat;
	public GameObject 	topBar;
	public GameObject 	underlay;
	public GameObject 	bottomBar;
	public GameObject[]	labelsToFadeIn;
	
	private bool 					isPlayAgainShowing;
	private string 					serializedData;
	private List<GameObject> 		gameObjectList;
	
	private void Awake () {
		gameObjectList = new List<GameObject>();
		gameObjectList.Add(topBar);
		gameObjectList.Add(bottomBar);
		gameObjectList.Add(underlay);
		serializedData = Serialization.SerializeObjects(gameObjectList);	
	}
	
	public void ShowResults(MatchInfo matchInfo, int score){
		gameObject.SetActive(true);
		Serialization.DeserializeObjects(gameObjectList, serializedData);
		
		// The bars slide in from local x = 4 over 0.5 s after a 0.5 s delay; the underlay grows
		// from zero height starting at 1.1 s.
		iTween.MoveFrom(topBar, iTween.Hash("x", 4f,"time", 0.5f,"delay", 0.5f,"islocal", true,"easetype", iTween.EaseType.linear));
		iTween.MoveFrom(bottomBar, iTween.Hash("x", 4f,"time", 0.5f,"delay", 0.5f,"islocal", true,"easetype", iTween.EaseType.linear));
		iTween.ScaleFrom(underlay, iTween.Hash("y", 0f, "delay" , 1.1f,"time", 0.5f));
		StartCoroutine("AppearCoroutine");
		
		goalsPlayer.text = score.ToString();
		
		MPPlayAgain.SetActive(false);
		playAgain.SetActive(true);
	}
	
	private IEnumerator AppearCoroutine()
	{
		// One random shake amount is shared by every label in a run.
		Vector3 amount = Random.onUnitSphere * 0.01f;
		
		foreach(GameObject go in labelsToFadeIn)
		{
			go.renderer.enabled = false;
		}
		
		// Waits 1.15 s, just after the underlay starts growing, then reveals the labels 0.01 s
		// apart.
		yield return new WaitForSeconds(1.15f);
		
		foreach(GameObject go in labelsToFadeIn)
		{
			go.renderer.enabled = true;
			iTween.ShakeScale(go, amount, 0.5f);
			yield return new WaitForSeconds(0.01f);
		}
		
		yield return null;
	}
}
