/*
 * At start, collects every object tagged marker, orders them by name, prints their count and
 * reparents them under rootPoint.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class getPoints : MonoBehaviour
{
	private GameObject[] arrPoint;
	
	public Transform rootPoint;
	
	public getPoints() {
	}
	
	public virtual void Start() {
		arrPoint = GameObject.FindGameObjectsWithTag("marker");
		arrPoint = SortArray(arrPoint);
		print(arrPoint.Length);
		int i = 0;
		while (i < arrPoint.Length) {
			arrPoint[i].transform.parent = rootPoint;
			i++;
		}
	}
	
	public virtual void Update() {
	}
	
	/// <summary>
	/// Exchange sort in place by String.Compare, so the same array comes back; names compare as
	/// text, so point_10 sorts before point_2.
	/// </summary>
	public virtual GameObject[] SortArray(GameObject[] goArray) {
		GameObject temp = null;
		for (int i = 0; i < goArray.Length; i++) {
			for (int j = i + 1; j < goArray.Length; j++) {
				if (String.Compare(goArray[i].name, goArray[j].name) > 0) {
					temp = goArray[i];
					goArray[i] = goArray[j];
					goArray[j] = temp;
				}
			}
		}
		return goArray;
	}
	
	public static void Main() {
	}
}
