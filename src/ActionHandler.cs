/*
 * Keeps one instance alive across scene loads and forwards static calls to two events, a screen
 * index and a UI refresh, doing nothing without subscribers.
 */
using UnityEngine;
using System;

public class ActionHandler : MonoBehaviour {

	private static ActionHandler instance;

	public static event Action<int> ref_UIScreens;

	public static event Action ref_UpdateUI;

	void Awake()
	{
		if (!instance)
		{
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else
		{
			Destroy(this.gameObject);
		}
	}



	public static void setUIScreen(int screenIndex)
	{
		if(ref_UIScreens != null)
		{
			ref_UIScreens(screenIndex);
		}
	}

	public static void Update_UI()
	{
		if(ref_UpdateUI != null)
		{
			ref_UpdateUI();
		}
	}
}
