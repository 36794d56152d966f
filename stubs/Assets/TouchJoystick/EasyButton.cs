// Asset stand-in (not the real touch joystick kit): an on-screen button that reports its release.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public delegate void ButtonUpHandler(string buttonName);
	public static event ButtonUpHandler On_ButtonUp;

	public string buttonName;
	bool pressed;

	public void Press()
	{
		pressed = true;
	}

	// Raises On_ButtonUp once for a button that was pressed.
	public void Release()
	{
		if (!pressed)
			return;
		pressed = false;
		if (On_ButtonUp != null)
			On_ButtonUp(buttonName);
	}
}
