/*
 * On first access, creates one GameObject kept across scene loads to host Singleton components.
 */
using UnityEngine;

public class SingletonManager {
	private static GameObject _gameobject = null;
	public static GameObject gameobject {
		get {
			if(_gameobject == null)
			{
				_gameobject = new GameObject ("-SingletonManager");
				GameObject.DontDestroyOnLoad(_gameobject);
			}
			return _gameobject;
		}
	}
}
