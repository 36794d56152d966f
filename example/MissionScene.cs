using UnityEngine;

/// <summary>The mission scenes named in the menu's loadingScene.ref_sceneList: one builder for all.</summary>
public static class MissionScene
{
	public static readonly string[] Names = { };

	public static void Build(string sceneName)
	{
	}
}
