/*
 * Animates a sprite sheet by sliding the material's texture window: each Update picks a cell from
 * elapsed time and sets the main texture's offset and scale to that cell.
 */
using UnityEngine;

public class AnimateSprite : MonoBehaviour {
	public int colCount =  4;
	public int rowCount =  4;
	
	public int rowNumber = 0; //Zero Indexed
	public int colNumber = 0; //Zero Indexed
	public int totalCells = 4;
	public int fps = 10;
	private Vector2 offset;
	
	void Update () {
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	}
	
	void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber ,int totalCells  ,int fps ){
		
		int index = (int)(Time.time * fps);
		// At fps 10 and 1.25 s the index is 12, and totalCells 4 wraps it back to 0.
		index = index % totalCells;

		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		var size = new Vector2(sizeX,sizeY);
 
 
		// With colCount 4, index 6 gives column 2, row 1.
		var currentCol = index % colCount ;
		var currentRow = index / colCount;

 
		float offsetX = (currentCol + colNumber) * size.x;
		// Rows count down from the top edge: with rowCount 4 and both row values 0, the offset is
		// 0.75.
		float offsetY = (1.0f - size.y) - (currentRow + rowNumber) * size.y;  
 
         
		var offset = new Vector2(offsetX,offsetY);
 
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale  ("_MainTex", size);
	}	
}
