/*
 * Destroys its own game object as soon as it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class Destroy_letter : MonoBehaviour
{
	public void Start()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public void Update()
	{
	}

	public new void Main()
	{
	}
}
