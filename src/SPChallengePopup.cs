/*
 * Fills in and dismisses the challenge popup: a title with the challenge number, badges that fade
 * in or out, and bias labels 0 to 2 for c, s and g. Touching the popup lets the controller accept
 * swipes again and hides the popup.
 */
using UnityEngine;

public class SPChallengePopup : MonoBehaviour {

	public GameControllerChallenge control;	
	public GameObject[] badges;
	public TextMesh[] bias;
	public TextMesh title;
	public TextMesh number;
	
	public void SetTitle(string t){
		this.title.text = t;
		// Adds one, so a challengeNum of 0 shows as 1.
		this.number.text = (Global.matchInfo.challengeNum+1).ToString();
	}
	
	public void ShowBadges(){
		foreach(GameObject badge in badges){
			iTween.FadeTo(badge, iTween.Hash("alpha", 1f,"time", 0.5f,"delay", 0.5f,"easetype", iTween.EaseType.linear));
		}
		
		for(int i=0; i < bias.Length; i++){
			bias[i].gameObject.SetActive(true);
		}
	}
	
	public void HideBadges(){
		foreach(GameObject badge in badges){
			iTween.FadeTo(badge, iTween.Hash("alpha", 0f,"time", 0.5f,"delay", 0.5f,"easetype", iTween.EaseType.linear));
		}
		
		for(int i=0; i < bias.Length; i++){
			bias[i].gameObject.SetActive(false);
		}
	}
	
	public void SetBias(int c, int s, int g){
		this.ShowBadges();
		this.bias[0].text = c.ToString();
		this.bias[1].text = s.ToString();
		this.bias[2].text = g.ToString();
	}
	
	/// <summary>
	/// Each pair shows one number when both are equal, otherwise a range: c1 = 3 and c2 = 5 give "3
	/// - 5".
	/// </summary>
	public void SetBias(int c1, int c2, int s1, int s2, int g1, int g2){
		this.ShowBadges();
		
		if(c1 == c2 ){
			this.bias[0].text = c1.ToString();
		} else {
			this.bias[0].text = c1.ToString() + " - " + c2.ToString();
		}
		
		if(s1 == s2){
			this.bias[1].text = s1.ToString();
		} else {
			this.bias[1].text = s1.ToString() + " - " + s2.ToString();
		}
		
		if(g1 == g2){
			this.bias[2].text = g1.ToString();
		} else {
			this.bias[2].text = g1.ToString() + " - " + g2.ToString();
		}
	}
	
	void OnTouchUp(){
		this.control.isReadyForSwipe = true;
		this.control.ui.HidePopup();
	}
}
