/*
 * Builds a chain of rainbow segments at start. Each prefab in trans is instantiated at the
 * previous segment's pivot, and its marker children are renamed into one running point_ sequence
 * under root_marker. The helper children are destroyed. Segments end up under root_rainbow, and
 * root_marker is moved under it last.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SnapRainbow : MonoBehaviour
{
	public Transform[] trans;
	
	public Transform track_main;
	
	/// <summary>
	/// Holds the pivot_ position of the last placed segment, so each new segment starts where the
	/// previous one ends; it begins at zero.
	/// </summary>
	public Vector3 v_temp;
	
	private int index_rainbow;
	
	private int index_marker;
	
	private UnityScript.Lang.Array markers;
	
	public Transform root_marker;
	
	public Transform root_rainbow;
	
	public SnapRainbow() {
		v_temp = Vector3.zero;
	}
	
	public virtual void Start() {
		init();
	}
	
	public virtual void init() {
		markers = new UnityScript.Lang.Array();
		int index = 0;
		while (index < trans.Length) {
			Transform rainbow = (Transform)UnityEngine.Object.Instantiate(trans[index], Vector3.zero, Quaternion.identity);
			rainbow.name = String.Concat("rainbow_", index_rainbow);
			index_rainbow++;
			rainbow.position = v_temp;
			v_temp = rainbow.FindChild("pivot_").position;
			Transform grpMarker = rainbow.FindChild("grp_Marker");
			// index_marker runs across segments: with 4 markers and then 3, it becomes 3 and then
			// 5, so names continue point_2, point_1, point_0, then point_4, point_3.
			index_marker += grpMarker.childCount - 1;
			IEnumerator markerIterator = grpMarker.GetEnumerator();
			while (markerIterator.MoveNext()) {
				Transform marker = (Transform)markerIterator.Current;
				markers.Add(marker);
			}
			int j = index_marker;
			IEnumerator pointIterator = markers.GetEnumerator();
			while (pointIterator.MoveNext()) {
				object item = pointIterator.Current;
				Transform point = null;
				// Markers are walked in child order while j counts down; the first one of each
				// segment is destroyed and not numbered.
				if (j == index_marker) {
					point = item as Transform;
					UnityEngine.Object.Destroy(point.gameObject);
				} else {
					point = item as Transform;
					point.name = String.Concat("point_", j);
					point.parent = root_marker;
				}
				j--;
			}
			markers.Clear();
			UnityEngine.Object.Destroy(rainbow.FindChild("pivot_").gameObject);
			UnityEngine.Object.Destroy(grpMarker.gameObject);
			rainbow.parent = root_rainbow;
			index++;
		}
		root_marker.parent = root_rainbow;
	}
	
	public virtual void Update() {
	}
	
	public static void Main() {
	}
}
