// Asset stand-in (not the real touch joystick kit): an on-screen stick that reports its axis while touched.
using UnityEngine;

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public delegate void JoystickMoveEndHandler(MovingJoystick move);
	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveEndHandler On_JoystickMoveEnd;

	public string joystickName;
	bool touched;
	Vector2 axis;

	// Puts a finger on the stick at axis (each component -1..1); moves are raised every frame until Release.
	public void Touch(Vector2 axis)
	{
		this.axis = new Vector2(Mathf.Clamp(axis.x, -1f, 1f), Mathf.Clamp(axis.y, -1f, 1f));
		touched = true;
	}

	public void Release()
	{
		if (!touched)
			return;
		touched = false;
		axis = Vector2.zero;
		if (On_JoystickMoveEnd != null)
			On_JoystickMoveEnd(new MovingJoystick { joystickName = joystickName, joystickAxis = Vector2.zero });
	}

	void Update()
	{
		if (touched && On_JoystickMove != null)
			On_JoystickMove(new MovingJoystick { joystickName = joystickName, joystickAxis = axis });
	}
}
