/*
 * Loads the StartMenu scene on any EasyButton release, whatever the button's name, while this
 * component is enabled.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class ExitButton : MonoBehaviour {
	void OnEnable()
	{
		EasyButton.On_ButtonUp += On_ButtonUp;
	}
	void OnDisable()
	{
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}

	void OnDestroy()
	{
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}
	void On_ButtonUp(string buttonName)
	{
		Application.LoadLevel ("StartMenu");

	}
}
