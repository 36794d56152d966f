/*
 * Turns move events from the joystick named "MovingPlayer" into the hold flags of an InputControl.
 * OnEnable subscribes to two static EasyJoystick events, and OnDisable and OnDestroy unsubscribe.
 * Each move sets the forward, back, left, right and sprint flags from the axis values, and the end
 * of the move clears them all. Pushing forward past maxY also switches the UI to the third-person
 * view and hides the crosshair and buttons; the move end reverses this.
 */
using UnityEngine;

public class Joystic_Controller : MonoBehaviour
{
	/// <summary>
	/// Thresholds for each axis: a value strictly between min and max walks, and one strictly
	/// beyond max also sprints. A value exactly on a boundary matches no branch.
	/// </summary>
	public float minX;
	public float maxX;
	public float minY;
	public float maxY;


	public float run_threshold;
	public InputControl ref_input;
	public FPSRigidBodyWalker FPSWalkerComponent;
	public PlayerWeapons PlayerWeaponsComponent;


	void OnEnable()
	{
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}

	void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	void OnDestroy()
	{
		// Unsubscribing again after OnDisable does no harm, because removing a handler that is not
		// attached leaves a C# event unchanged.
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}
	// Use this for initialization
	void Start ()
	{
		
	}

	void On_JoystickMoveEnd(MovingJoystick move)
	{
		if (move.joystickName != "MovingPlayer")
			return;
		ref_input.leftHold = false;
		ref_input.rightHold = false;
		ref_input.forwardHold = false;
		ref_input.backHold = false;
		ref_input.sprintHold = false;

		Singleton <Game_Controls>.Instance.ref_UI_Controller.switch_Player(false);
		Singleton <Game_Controls>.Instance.ref_UI_Controller.show_controls(true);
		if(Singleton <Game_Controller>.Instance.ref_Scene_Controller!=null)
		{
			Singleton <Game_Controller>.Instance.ref_Scene_Controller.ref_crossHair.SetActive(true);
		}

	}

	void On_JoystickMove(MovingJoystick move)
	{
		
		if (move.joystickName == "MovingPlayer")
		{
			// Example with minY 0.2 and maxY 0.8: a y of 0.5 only walks forward, while a y of 0.9
			// walks, sprints and switches the view. Nothing in a move clears sprintHold, so it
			// stays true until the move ends, even if the stick drops back below maxY.
			if(move.joystickAxis.y > minY && move.joystickAxis.y < maxY)
			{
				ref_input.forwardHold = true;
				ref_input.backHold = false;
				
			}
			else if(move.joystickAxis.y > maxY)
			{
				if(Singleton <Game_Controller>.Instance.ref_Scene_Controller!=null)
				{
					Singleton <Game_Controller>.Instance.ref_Scene_Controller.ref_crossHair.SetActive(false);
				}
				Singleton <Game_Controls>.Instance.ref_UI_Controller.show_controls(false);
				Singleton <Game_Controls>.Instance.ref_UI_Controller.switch_Player(true);
				ref_input.forwardHold = true;
				ref_input.backHold = false;
				ref_input.sprintHold = true;
				
			}

			if(move.joystickAxis.y < -minY && move.joystickAxis.y > -maxY)
			{
				ref_input.forwardHold = false;
				ref_input.backHold = true;
			}
			else if(move.joystickAxis.y < -maxY)
			{
				ref_input.backHold = true;
				ref_input.forwardHold = false;
				ref_input.sprintHold = true;
			}

			if(move.joystickAxis.x > minX && move.joystickAxis.x < maxX)
			{
				ref_input.rightHold = false;
				ref_input.leftHold = true;
			}
			else if(move.joystickAxis.x > maxX)
			{
				ref_input.sprintHold = true;
				ref_input.rightHold = false;
				ref_input.leftHold = true;
			}

			if( move.joystickAxis.x < -minX && move.joystickAxis.x > -maxX)
			{
				ref_input.rightHold = true;
				ref_input.leftHold = false;
			}
			else if( move.joystickAxis.x < -maxX)
			{
				ref_input.sprintHold = true;
				ref_input.rightHold = true;
				ref_input.leftHold = false;
			}

		
		}
	}
}
