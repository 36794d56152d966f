/*
 * Checks engine-level rules through the game's own menu scene. Loading the menu a second time must
 * leave only the first copies of its kept managers, and a button's delay must follow scaled time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Engine rules the game rests on, through its own scenes.</summary>
public class EngineRuleTests : GameTest
{
	[Fact]
	public void Reloading_the_menu_keeps_the_first_kept_managers_and_their_copies_go()
	{
		Load("Main_MenuS");
		Sound_Controller first = Find<Sound_Controller>();
		Load("Main_MenuS");
		Wait(0.1f);
		// The first Sound_Controller survives the reload, and the second scene's copy is gone
		// within 0.1 s.
		Assert.Same(first, Assert.Single(Host.Objects.Select(go => go.GetComponent<Sound_Controller>()), s => s != null));
		Assert.Single(Host.Objects.Select(go => go.GetComponent<Constants>()), c => c != null);
		// The game controller singleton still points at the first sound controller, not at the
		// copy.
		Assert.Same(first, Singleton<Game_Controller>.Instance.ref_soundController);
	}

	[Fact]
	public void A_buttons_wait_does_not_end_while_time_is_frozen()
	{
		Load("Main_MenuS");
		Time.timeScale = 0f;
		Do("tap Play");
		Wait(1f);
		// With time frozen, the tapped Play has not opened the mode screen even after a second.
		Assert.False(Find("GameModes_Screen").activeInHierarchy);
		Time.timeScale = 1f;
		Wait(0.2f);
		// Once time runs again, the delayed screen opens within 0.2 s.
		Assert.True(Find("GameModes_Screen").activeInHierarchy);
	}
}
