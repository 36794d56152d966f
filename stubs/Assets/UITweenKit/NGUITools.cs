// Asset stand-in (not the real UI tween kit): its helper functions.
using UnityEngine;

public static class NGUITools
{
	// A random whole number from min to max, both included.
	public static int RandomRange(int min, int max)
	{
		if (min >= max)
			return min;
		return Random.Range(min, max + 1);
	}
}
