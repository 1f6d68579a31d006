using UnityEngine;

/// <summary>
/// Keeps a reference to the dalnelia object's ControllDalnelia_auto script for trigger handling.
/// </summary>
[System.Serializable]
public class AI_dalnelia_computer : MonoBehaviour
{
	
	public Transform dalnelia;
	
	private ControllDalnelia_auto script_controlleDalnelia_auto;
	private Transform old_trig;
	
	// Use this for initialization
	public virtual void Start ()
	{
		script_controlleDalnelia_auto = (ControllDalnelia_auto) dalnelia.GetComponent("ControllDalnelia_auto");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerEnter (Collider trig)
	{
	}
}
