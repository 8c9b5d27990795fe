using UnityEngine;

public class SPMatchStatus : MonoBehaviour {

	public TextMesh nationNameLeft;
	public Material flag;
	public Transform left;
	
	public void SetNations(Nationality n1, Nationality n2){
		// The material is shared, so every renderer using it shows this flag.
		flag.mainTexture = n1.GetFlagTexture();
		nationNameLeft.text = n1.shortName;
	}
}
