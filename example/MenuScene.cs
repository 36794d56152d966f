using UnityEngine;

/// <summary>The "Main_MenuS" scene.</summary>
public static class MenuScene
{
	public static void Build()
	{
	}
}
