using UnityEngine;

/// <summary>
/// On the player: hands each letter it touches to show_letter, and applies the colour (boost) and
/// bad (slow) obstacles.
/// </summary>
[System.Serializable]
public class GetLetter : MonoBehaviour
{
	show_letter script_show_letter;
	ControllDalnelia script_controllDalnelia;
	dc script_readXML;
	
	public virtual void Start ()
	{
		script_show_letter = (show_letter)GetComponent("show_letter");
		script_controllDalnelia = (ControllDalnelia)GetComponent("ControllDalnelia");
		script_readXML = (dc)GetComponent("dc");
	}
	
	public virtual void OnTriggerEnter (Collider trig)
	{
		string name = trig.name;
		// dc names letters "<index>_Letter_<letter>"
		int i = name.IndexOf("_Letter_");
		if (i >= 0)
			script_show_letter.StartCoroutine_Auto(script_show_letter.addLetterGet(name.Substring(i + 8), trig.transform));
		else if (name == dc.COLOR_OBJECT) {
			script_controllDalnelia.UpSpeed();
			script_readXML.ApplyFlow(true);
		} else if (name == dc.BAD_OBJECT)
			script_controllDalnelia.DownSpeed();
	}
	
	/// <summary>
	/// Hides the letters still on the track.
	/// </summary>
	public virtual void hide_letter ()
	{
		GameObject points = GameObject.Find("Points");
		if (points)
			points.SetActiveRecursively(false);
	}
}
