using UnityEngine;

/// <summary>
/// Marks the race's background particles; ControllDalnelia looks it up by name.
/// </summary>
[System.Serializable]
public class PlayPaticlebackground : MonoBehaviour
{
}
