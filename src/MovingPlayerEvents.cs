/*
 * Subscribes to EasyJoystick move and move-end events while the component is enabled, and reacts
 * only to the joystick named MovingPlayer. It classifies that joystick's axis values against
 * thresholds set in the Inspector.
 */
using UnityEngine;

/// <summary>
/// Events Examples.
/// </summary>

public class MovingPlayerEvents : MonoBehaviour
{
	public FPSRigidBodyWalker ref_FPSRigidBodyWalker;
	
	/// <summary>
	/// Joystick properties are change through Inspector.
	/// </summary>
	public float minX;
	public float maxX;
	
	public float minY;
	public float maxY;
	
	public float run_threshold;
		

	void  OnEnable()
	{
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
		
	}
	
	void  OnDisable()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;

	}
	
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void  OnDestroy()
	{
		// Unsubscribing again on destroy does no harm, because removing a handler that is not
		// attached leaves the event unchanged.
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
		
	}

	

	void  On_JoystickMoveEnd(MovingJoystick move)
	{
		if (move.joystickName == "MovingPlayer")
		{
	
		}
	}

	void  On_JoystickMove(MovingJoystick move)
	{
		if (move.joystickName == "MovingPlayer")
		{
			// Vertical input above run_threshold is checked first; otherwise a value beyond plus
			// or minus minY counts as vertical input.
			if (move.joystickAxis.y > run_threshold){
			}
		  				
			else if (move.joystickAxis.y > minY || move.joystickAxis.y < -minY){

			}
			// Horizontal input is tested separately, against plus or minus minX.
			if (move.joystickAxis.x > minX || move.joystickAxis.x < -minX){

			}
		}
	}
}
