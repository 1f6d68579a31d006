using UnityEngine;

/// <summary>
/// Holds the win-scene index that ScriptGUI.StatusScene sets for the next character.
/// </summary>
[System.Serializable]
public class Script_win : MonoBehaviour
{
	public static int index_Scene;
}
