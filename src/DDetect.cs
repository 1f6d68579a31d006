/*
 * Static helpers scale positions and sizes designed for a 1024x768 layout to the current screen;
 * for example, X_COOR(30) gives 60 on a 2048-pixel-wide screen.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DDetect : MonoBehaviour
{
	public static float S_WIDTH(float width)
	{
		return width * (float)Screen.width / 1024f;
	}

	public static float S_HEIGHT(float height)
	{
		return height * (float)Screen.height / 768f;
	}

	public static float X_COOR(float x)
	{
		return x * (float)Screen.width / 1024f;
	}

	public static float Y_COOR(float y)
	{
		return y * (float)Screen.height / 768f;
	}

	/// <summary>
	/// Appends a size suffix only for the two exact screen widths tested; any other width returns
	/// the name unchanged.
	/// </summary>
	public static string S_NAME(string str)
	{
		if (Screen.width == 800 && Screen.height < 800)
		{
			return str + "_800_444";
		}
		if (Screen.width == 1280)
		{
			return str + "_1280_752";
		}
		return str;
	}
}
