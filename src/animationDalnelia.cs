using UnityEngine;

/// <summary>
/// Type of ControllDalnelia's script_anim field.
/// </summary>
[System.Serializable]
public class animationDalnelia : MonoBehaviour
{
}
