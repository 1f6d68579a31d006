using UnityEngine;

public static class Race
{
	public static void Build() { }
}
