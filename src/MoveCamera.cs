using UnityEngine;

/// <summary>
/// On the main camera: once flow_character is called it follows behind the player.
/// </summary>
[System.Serializable]
public class MoveCamera : MonoBehaviour
{
	public Transform character;
	public float distance = 6f;
	public float height = 3f;
	bool flow;
	
	public virtual void flow_character ()
	{
		flow = true;
	}
	
	public virtual void Update ()
	{
		if (!flow)
			return;
		transform.position = Vector3.Lerp(transform.position, character.position - character.forward * distance + character.up * height, Time.deltaTime * 5);
		transform.rotation = Quaternion.LookRotation(character.position - transform.position, Vector3.up);
	}
}
