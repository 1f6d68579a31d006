using UnityEngine;

/// <summary>
/// Debug trace used by the screens.
/// </summary>
public class ClsDebug
{
	public static void showLog(string str)
	{
		Debug.Log(str);
	}
}
