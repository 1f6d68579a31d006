using UnityEngine;

/// <summary>
/// Plays a figure's clip as a sprite sheet on this plane: each frame the material shows the cell
/// that matches the time of ObjectAnimation's clip NameAnimation. The waving clip holds the first
/// intWaving cells and any other clip the cells after them.
/// </summary>
[System.Serializable]
public class Ani2D : MonoBehaviour
{
	public int intWaving;
	public string NameAnimation;
	public GameObject ObjectAnimation;
	
	float floatWidth, floatHeight, floatSheetWidth, floatSheetHeight;
	int intColumns, intFrames;
	
	public virtual void SetSize (float width, float height, float sheetWidth, float sheetHeight, float columns)
	{
		floatWidth = width;
		floatHeight = height;
		floatSheetWidth = sheetWidth;
		floatSheetHeight = sheetHeight;
		intColumns = (int)columns;
		intFrames = intColumns * (int)(sheetHeight / height);
		renderer.material.mainTextureScale = new Vector2(width / sheetWidth, height / sheetHeight);
	}
	
	public virtual void Update ()
	{
		if (ObjectAnimation == null || intFrames == 0)
			return;
		int intFirst = NameAnimation == "Waving" ? 0 : intWaving;
		int intCount = NameAnimation == "Waving" ? intWaving : intFrames - intWaving;
		int intFrame = intFirst + Mathf.Min((int)(ObjectAnimation.animation[NameAnimation].normalizedTime * intCount), intCount - 1);
		renderer.material.mainTextureOffset = new Vector2((intFrame % intColumns) * floatWidth / floatSheetWidth, 1 - (intFrame / intColumns + 1) * floatHeight / floatSheetHeight);
	}
}
