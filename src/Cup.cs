/*
 * Shows a trophy with its locked or unlocked material depending on Global.unlockedTrophy.
 */
using UnityEngine;

public class Cup : MonoBehaviour {
	public Renderer cupPrefab;
	public Material lockedMaterial;
	public Material unlockedMaterial;
	public int number;

	public GameObject sign;

	/// <summary>
	/// Stores the renderer's current material as the unlocked one, so Init must run before SetLock
	/// first swaps in lockedMaterial.
	/// </summary>
	public void Init(){
		unlockedMaterial = cupPrefab.material;
		EnableSign ();
	}

	public void SetLock(){
		// Locked only while unlockedTrophy is below number: with unlockedTrophy 2, cup 3 is locked
		// and cup 2 is not.
		if (Global.unlockedTrophy < number)
			cupPrefab.material = lockedMaterial;
		else
			cupPrefab.material = unlockedMaterial;
	}

	public void DisableSign(){
		sign.SetActive (false);
	}

	public void EnableSign(){
		sign.SetActive (true);
	}
}
