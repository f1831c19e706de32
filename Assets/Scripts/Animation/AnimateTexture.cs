using UnityEngine;
[System.Serializable]
public class AnimateTexture : MonoBehaviour
{
	public int colCount ;
	public int rowCount ;
	public int rowNumber;
	public int colNumber; 
	/// <summary>
	/// Must be above zero, since the frame index is taken modulo this count; at 10 fps, 1.25
	/// seconds gives frame 12, which wraps to cell 0.
	/// </summary>
	public int totalCells ;
	public int fps;
	public Vector2 offset;

	public AnimateTexture()
	{
		colCount = 4;
		rowCount = 4;
		totalCells = 4;
		fps = 10;
	}

	public void Update (){
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	}
	
	public void SetSpriteAnimation ( int colCount ,int rowCount ,int rowNumber ,int colNumber ,int totalCells ,int fps   ){
		//Calculate index
		var index = (int)(Time.time * fps);
		//Repeat when exhausting all cells
		index = index % totalCells;
		
		//Size of every cell
		var size = new Vector2 (1.0f / colCount, 1.0f / rowCount);
		
		//split into horizontal and vertical index
		var uIndex = index % colCount;
		// With 4 columns, index 6 lands in column 2 of row 1.
		var vIndex = index / colCount;
		
		//build offset
		//v coordinate is the bottom of the image in opengl so we need to invert.
		offset = new Vector2 ((uIndex+colNumber) * size.x, (1.0f - size.y) - (vIndex + rowNumber) * size.y);
		
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
	}
}
