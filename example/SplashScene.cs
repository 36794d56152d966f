using UnityEngine;

/// <summary>The "Splash" scene: a loading bar and the splash sound.</summary>
public static class SplashScene
{
	public static void Build()
	{
		GameObject canvas = Make.Obj("Splash_Canvas");
		var splash = canvas.AddComponent<Splash_settings>();
		splash.ref_inmg = Make.Image("Loading_Bar", canvas, "loading_bar");
		splash.ref_inmg.fillAmount = 0f;
		splash.ref_audio = Make.Clip("splash");
		splash.ref_source = canvas.AddComponent<AudioSource>();
	}
}
