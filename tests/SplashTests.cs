/*
 * Loads the splash scene, checks the bar's first-frame fill, that its sound plays once, and that
 * it then switches to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashTests : GameTest
{
	[Fact]
	public void Splash_bar_fills_each_frame_plays_its_sound_once_then_asks_for_the_menu()
	{
		Load("Splash");
		float fill = Find("Loading_Bar").GetComponent<Image>().fillAmount;
		Assert.Equal(0.006f, fill, 4);
		Wait(3f);
		Assert.Single(Host.Printed, "clip: splash");
		Assert.Equal("Main_MenuS", Application.loadedLevelName);
	}
}
