/*
 * Makes a letter fly off: adds a Rigidbody if missing, pushes it down and back with Z position
 * locked, spins it each frame and destroys it after one second.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class effect_letter : MonoBehaviour
{
	public void Start()
	{
		if (!gameObject.GetComponent(typeof(UnityEngine.Rigidbody)))
		{
			gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
		}

		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
		GetComponent<Rigidbody>().AddForce(transform.up * -3000f + transform.forward * -1000f);
		GetComponent<Rigidbody>().freezeRotation = true;
		StartCoroutine_Auto(MyDestroy());
	}

	public void Update()
	{
		// Spins 20 degrees per frame, so its speed depends on frame rate.
		transform.Rotate(0f, 20f, 0f);
	}

	public IEnumerator MyDestroy()
	{
		yield return new WaitForSeconds(1f);
		UnityEngine.Object.Destroy(gameObject);
	}

	public new void Main()
	{
	}
}
