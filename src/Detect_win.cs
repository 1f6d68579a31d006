using UnityEngine;

/// <summary>
/// On the finish flag: the first of the two racers to reach it decides the race, once, through
/// ScriptGUI.FinishScene (the player first wins, the computer first loses).
/// </summary>
[System.Serializable]
public class Detect_win : MonoBehaviour
{
	Transform player;
	Transform computer;
	bool finished;
	
	public virtual void Detect (Transform p, Transform c)
	{
		player = p;
		computer = c;
	}
	
	public virtual void OnTriggerEnter (Collider trig)
	{
		if (finished || (trig.transform != player && trig.transform != computer))
			return;
		finished = true;
		ControllDalnelia script_controllDalnelia = (ControllDalnelia)player.GetComponent("ControllDalnelia");
		ScriptGUI script_ = (ScriptGUI)script_controllDalnelia.mainGUI.GetComponent("ScriptGUI");
		script_.StartCoroutine_Auto(script_.FinishScene(trig.transform == player));
	}
}
