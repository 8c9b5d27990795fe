/*
 * Shows the player's flag texture and short name; the opponent argument is not applied here.
 */
using UnityEngine;

public class SPMatchStatus : MonoBehaviour {

	public TextMesh nationNameLeft;
	public Material flag;
	public Transform left;
	
	public void SetNations(Nationality player, Nationality opponent){
		flag.mainTexture = player.GetFlagTexture();
		nationNameLeft.text = player.shortName;
	}
}
