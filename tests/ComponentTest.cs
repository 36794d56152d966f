using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Base of the tests of components that no scene builds: helpers to make objects and run frames.</summary>
public abstract class ComponentTest : GameTest
{
	/// <summary>Runs frames of the given length (sleeping between them when waiting on the network)
	/// until the condition holds; fails after max seconds' worth of frames.</summary>
	protected static void Until(Func<bool> condition, float max = 20f, float frame = 1f / 60f, int sleepMs = 0)
	{
		for (int i = 0; !condition(); i++)
		{
			Assert.True(i < max * 60f, "condition not met in time");
			Host.Frame(frame);
			if (sleepMs > 0) Thread.Sleep(sleepMs);
		}
	}

	/// <summary>A new object at the given position carrying T.</summary>
	protected static T Make<T>(string name, float x = 0f, float y = 0f, float z = 0f) where T : Component
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	protected static bool Logged(string line) { return Host.Printed.Contains(line); }

	protected static bool LoggedStart(string start) { return Host.Printed.Any(l => l.StartsWith(start)); }
}
