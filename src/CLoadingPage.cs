using UnityEngine;
using System.IO;

/// <summary>
/// First scene. Reads back the saved unlock and rating, shows Dalnelia tiptoeing across the screen
/// and opens the home screen once she has passed its right edge.
/// </summary>
[System.Serializable]
public class CLoadingPage : MonoBehaviour
{
	// 0 is lock; only the purchase's success callback sets it to 1
	public static int iUnlock = 0;
	public static bool isRating = false;
	// Nothing sets it: the game runs offline, where every character is open
	public static bool isOnline = false;
	
	ClsPrefabDalnelia clsPrefabDalnelia;
	float floatPosX;
	bool isLoading;
	
	public virtual void Start ()
	{
		iUnlock = readFile("Unlock") == "1" ? 1 : 0;
		isRating = readFile("Rating") == "true";
		floatPosX = 0;
		isLoading = false;
		clsPrefabDalnelia = (ClsPrefabDalnelia)gameObject.AddComponent("ClsPrefabDalnelia");
		clsPrefabDalnelia.setPosition(new Vector2(floatPosX, Screen.height/2));
	}
	
	public virtual void Update ()
	{
		if(isLoading)
			return;
		// She crosses a 1024-wide screen in about five seconds.
		floatPosX += DDetect.X_COOR(200) * Time.deltaTime;
		clsPrefabDalnelia.setPosition(new Vector2(floatPosX, Screen.height/2));
		if(clsPrefabDalnelia.getPositionX() > Screen.width)
		{
			isLoading = true;
			Application.LoadLevel("scene3DHomeScreen");
		}
	}
	
	public static void saveFile(string key, string value)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, key), value);
	}
	
	static string readFile(string key)
	{
		string file = Path.Combine(Application.persistentDataPath, key);
		return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
	}
}
