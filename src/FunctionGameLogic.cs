using UnityEngine;

/// <summary>
/// The player's driving rules: forward speed, the turn back onto the track and the edge friction.
/// </summary>
[System.Serializable]
public class FunctionGameLogic : MonoBehaviour
{
	// Top speed, below the boost of 26 that ControllDalnelia.UpSpeed sets, so a boost wears off
	// as a slow-down does.
	public float MAX_SPEED = 20f;
	public float ACCELERATION = 0.5f;
	public float TURN = 45f;
	
	/// <summary>
	/// Eases the forward speed toward MAX_SPEED.
	/// </summary>
	public virtual float Speed_Z (float speed, float x)
	{
		return Mathf.Lerp(speed, MAX_SPEED, Time.deltaTime * ACCELERATION);
	}
	
	/// <summary>
	/// dot is the segment vector against the player's right: the turn has its sign, so the player
	/// turns toward the segment's direction, and grows with the speed.
	/// </summary>
	public virtual float ControllRotate (float dot, float speed)
	{
		return dot * speed * Time.deltaTime * TURN;
	}
	
	/// <summary>
	/// A hit on the track's edge halves the speed.
	/// </summary>
	public virtual float FRICTION_X (float speed)
	{
		return speed * 0.5f;
	}
}
