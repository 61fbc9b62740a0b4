/*
 * Plays a looping sprite sheet animation by shifting the main texture's offset and scale each
 * frame, showing one cell of the grid at a time.
 */
using UnityEngine;

[System.Serializable]
public class AnimateLoadingSprite : MonoBehaviour {

	public int colCount = 4;
	public int rowCount = 4;
	
	public int rowNumber = 0;
	public int colNumber = 0;
	public int totalCells = 16;
	public int fps = 10;
	public Vector2 offset;
	
	// update animation each frame
	public virtual void Update () {		
	    SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}
	 
	// Sprite Animation
	
	// This script can be applied to any object
	 
	// Assign Columns and Rows in your sprite sheet
	public virtual void SetSpriteAnimation(int colCount ,int rowCount ,int  rowNumber ,int  colNumber ,int totalCells ,int  fps  ) {
		// Calculate index
		int index = (int)(Time.time * fps);
		// Repeat when exhausting all cells
		index = index % (totalCells);
		 
		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		Vector2 newSize = new Vector2(sizeX, sizeY);
		 
		// Find current column and row
		int uIndex = index % colCount;
		// With fps 10 at 2.35 seconds the index is 23, wrapped to 7 of 16, giving column 3 and row
		// 1; rows count down from the top because texture v starts at the bottom, so the offset is
		// (0.75, 0.5).
		int vIndex = index / colCount;
		
		// Build texture offset
		this.offset = new Vector2((uIndex + colNumber)*sizeX, (1.0f - sizeY) - (vIndex + rowNumber)*sizeY);
		
		// Apply texture offset
		renderer.material.SetTextureOffset("_MainTex", this.offset);
		renderer.material.SetTextureScale("_MainTex",newSize);
	}
}
