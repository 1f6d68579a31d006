using System;
using UnityEngine;

[Serializable]
public class AutoGetLetter : MonoBehaviour
{
	private Transform player;
	private bool pulling;
	private Transform letter;

	public void Start()
	{
	}

	public void Update()
	{
		if (pulling)
		{
			letter.position = UnityEngine.Vector3.Lerp(letter.position, player.position, Time.deltaTime * 10f);
		}
	}

	public void OnTriggerEnter(Collider trig)
	{
		// Match is by object name, so another object sharing the player's name also stops the
		// pull.
		if (trig.name.Equals(player.name))
		{
			pulling = false;
		}
	}

	public new void StartAutoGetLetter(Transform p, bool f, Transform l)
	{
		// f set true starts pulling the letter toward the player each frame until it touches
		// them.
		player = p;
		pulling = f;
		letter = l;
	}

	public new void Main()
	{
	}
}
