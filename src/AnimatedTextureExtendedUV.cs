using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour
{
	public int colCount =  4;
	public int rowCount =  4;
	public int rowNumber =  0;
	public int colNumber = 0;
	public int totalCells = 4;
	public int fps = 10;
	
	private Vector2 offset;

	
	void Update ()
	{	
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps); 
	}
	
	/// <summary>
	/// Steps through totalCells frames of a colCount x rowCount sheet at fps, offset by colNumber
	/// and rowNumber. E.g. 4 columns, frame 5: u index 1, v index 1.
	/// </summary>
	void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber,int totalCells,int fps){
		// Calculate index
		int index = (int)(Time.time * fps);
		// Repeat when exhausting all cells
		index = index % totalCells;
		 
		// Size of every cell
		float sizeX = 1.0f / colCount; 
		float sizeY = 1.0f / rowCount;
		 
		Vector2 size = new Vector2 (sizeX ,sizeY );
		 
		// split into horizontal and vertical index
		int uIndex = index % colCount;
		int vIndex = index / colCount;
		 
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		float offsetX = (uIndex + colNumber ) * size.x;
		// V runs upward, so the top row sits at 1 - sizeY; with 4 rows, row 1 gives 0.75 - 0.25 =
		// 0.5.
		float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
		 
		Vector2 offset = new Vector2 (offsetX ,offsetY);
		 
		// sharedMaterial changes the material every renderer using it shares, so all of them
		// animate in step.
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
	}
}
