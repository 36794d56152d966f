using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Base of the tests of components that no scene builds: helpers to make objects and run frames.</summary>
public abstract class ComponentTest : GameTest
{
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
