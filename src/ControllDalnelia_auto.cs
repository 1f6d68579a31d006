using UnityEngine;

/// <summary>
/// The computer rival: waves while the camera turns around it at the countdown, then races at a
/// steady pace along the same waypoints as the player, steering sideways toward what dc picks.
/// </summary>
[System.Serializable]
public class ControllDalnelia_auto : MonoBehaviour
{
	public Transform waypoint;
	public float speedMoveObj = 18f;
	public string animationWaving = "Waving";
	public string animationRun = "Run";
	
	Transform[] vArrTra;
	/// <summary>
	/// Index of the waypoint being approached; the segment runs from vArrTra[iCount-1].
	/// </summary>
	int iCount = 1;
	float time_;
	float offset_x;
	float offset_y;
	float target_x;
	/// <summary>
	/// Half width of the rainbow (the player's edge is at a squared distance of 8): the aim stays within it.
	/// </summary>
	float limit_rainbow = 2.8f;
	bool start_;
	
	public virtual void Start ()
	{
		vArrTra = new Transform[waypoint.GetChildCount()];
		int j = 0;
		foreach (Transform t in waypoint) {
			vArrTra[j] = t;
			j++;
		}
		offset_x = Vector3.Dot(transform.position - vArrTra[0].position, vArrTra[0].right);
		target_x = offset_x;
		offset_y = Vector3.Dot(transform.position - vArrTra[0].position, vArrTra[0].up);
	}
	
	public virtual void startAnimation ()
	{
		animation.wrapMode = WrapMode.Loop;
		animation.Play(animationWaving);
	}
	
	public virtual void waitStart ()
	{
		animation.Play(animationRun);
		start_ = true;
	}
	
	/// <summary>
	/// Steers toward target: its sideways place on the current segment, kept on the rainbow, becomes the aim.
	/// </summary>
	public virtual void AI_vector (Transform target)
	{
		target_x = Mathf.Clamp(Vector3.Dot(target.position - vArrTra[iCount - 1].position, vArrTra[iCount - 1].right), -limit_rainbow, limit_rainbow);
	}
	
	public virtual void Update ()
	{
		if (!start_ || ScriptGUI.pause || iCount >= vArrTra.Length)
			return;
		if (!animation.isPlaying)
			animation.Play(animationRun);
		Vector3 vStart = vArrTra[iCount - 1].position;
		Vector3 vA = vArrTra[iCount].position - vStart;
		time_ += Time.deltaTime * speedMoveObj / vA.magnitude;
		if (time_ >= 1) {
			time_ = 0;
			iCount++;
			return;
		}
		offset_x = Mathf.Lerp(offset_x, target_x, Time.deltaTime * 2);
		transform.position = vStart + vA * time_ + vArrTra[iCount - 1].right * offset_x + vArrTra[iCount - 1].up * offset_y;
		transform.rotation = Quaternion.LookRotation(vA, vArrTra[iCount - 1].up);
	}
}
