using UnityEngine;
using System;
using System.Collections;
//static instance take from singlton manager instead of loading scene
public class Singleton<T> : MonoBehaviour where T : class
{
	/// <summary>
	/// Each constructed component becomes the instance, so the most recent one wins.
	/// </summary>
	public Singleton()
	{
		_instance = this as T;
	}

	protected static T _instance = null;

	public static T Instance
	{
		get{
			if(_instance == null)
			{
				// With no instance yet, the component is added to the persistent manager object.
				_instance = SingletonManager.gameobject.AddComponent(typeof(T)) as T;
			}
			return _instance;
		}
	}

	public static void Instantiate()
	{
		_instance = Singleton<T>.Instance;
	}

	/// <summary>
	/// Starts the coroutine and runs the action after it is finished
	/// </summary>
	/// <param name="coroutine">Coroutine.</param>
	/// <param name="action">Action executed after coroutine.</param>
	public void ExcecuteAfterCoroutine(IEnumerator coroutine, Action action)
	{
		StartCoroutine(ExecuteAfterCoroutineActual(coroutine, action));
	}

	public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, Action action)
	{
		// Waits for the inner coroutine to finish before running the action.
		yield return StartCoroutine(coroutine);

		action.Invoke();
	}
}
