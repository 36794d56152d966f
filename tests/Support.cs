using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine: no objects, time at 0, saved values in an empty
/// temporary folder, no singleton instance left from an earlier test, seeded random numbers.</summary>
public abstract class GameTest : IDisposable
{
	static bool registered;
	readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		if (!registered)
		{
			Program.RegisterScenes();
			registered = true;
		}
		Host.Output = null;
		Host.Errors.Clear();
		Quit();
		PlayerPrefs.UseFolder(prefs);
		UnityEngine.Random.InitState(7);
	}

	/// <summary>Ends the game as quitting does: no object, no singleton instance and no loaded language is left; saved values stay.</summary>
	protected static void Quit()
	{
		Host.Reset();
		foreach (Type t in typeof(Game_Controller).Assembly.GetTypes().Where(t => !t.IsAbstract && t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>)))
			t.BaseType.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		typeof(SingletonManager).GetField("_gameobject", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		typeof(SmartLocalization.LanguageManager).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}

	/// <summary>Loads a scene as the game does and runs its first frame.</summary>
	protected static void Load(string scene)
	{
		Assert.True(Host.LoadScene(scene));
		Host.Frame(1f / 60f);
	}

	protected static void Wait(float seconds) { Host.Run(seconds); }

	/// <summary>Runs frames of the given length (sleeping between them when waiting on the network)
	/// until the condition holds; fails after max seconds' worth of frames.</summary>
	protected static void Until(Func<bool> condition, float max = 20f, float frame = 1f / 60f, int sleepMs = 0)
	{
		for (int i = 0; !condition(); i++)
		{
			Assert.True(i < max * 60f, "condition not met in time");
			Host.Frame(frame);
			if (sleepMs > 0)
				System.Threading.Thread.Sleep(sleepMs);
		}
	}

	protected static string Do(string command) { return Program.Command(command); }

	protected static GameObject Find(string name) { return Host.Objects.First(go => go.name == name); }

	protected static T Find<T>() where T : Component
	{
		return Host.Objects.Select(go => go.GetComponent<T>()).First(c => c != null);
	}

	public void Dispose()
	{
		Assert.Empty(Host.Errors);
		Host.Reset();
		Directory.Delete(prefs, true);
	}
}
