/*
 * A coroutine started in Awake scrolls a banner material through the panes of one ad texture, then
 * swaps to the next texture, forever.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Rotating banner ad.
/// </summary>
public class RotatingBannerAd : MonoBehaviour
{
	public Texture2D[]				adTextures;
	public Material					bannerMaterial;
	
	private int						currentTextureNum;
	private int						currentPaneNum;
	private Vector2					currentTextureOffset;
    
	private void Awake()
	{
		currentTextureOffset = new Vector2(0, 0.66f);
		bannerMaterial.mainTexture = adTextures[0];
		StartCoroutine(RotationCoroutine());
	}
	
	/// <summary>
	/// Rotates the simple coroutine.
	/// </summary>
	private IEnumerator RotationCoroutine()
	{
		while(true)
		{
			float time = 0;
			float lastOffset = currentTextureOffset.y;
			while(time <= 1)
			{
				// Eases the offset from its last value to (1 - pane) * 0.33 over about one second:
				// from 0.66 to 0.33 for pane 0, then to 0 for pane 1.
				currentTextureOffset.y = Mathf.Lerp(lastOffset, (1 - currentPaneNum) * 0.33f, time);
				bannerMaterial.mainTextureOffset = currentTextureOffset;
				
				time += Time.deltaTime;
				yield return null;
			}
			currentPaneNum++;
			if (currentPaneNum == 2)
			{
				currentPaneNum = 0;
				currentTextureNum++;
				// Textures cycle 0, 1, 2, 0, and each new one starts back at offset 0.66.
				if (currentTextureNum == 3)
				{
					currentTextureNum = 0;
		    	}
       			bannerMaterial.mainTexture = adTextures[currentTextureNum];
				currentTextureOffset.y = 0.66f;
				bannerMaterial.mainTextureOffset = currentTextureOffset;
    		}
			yield return new WaitForSeconds(2);
		}
	}
}
