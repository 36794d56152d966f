// Asset stand-in (not the real first-person kit): the input flags the HUD buttons and the joystick write and the player's scripts read.
using UnityEngine;

public class InputControl : MonoBehaviour
{
	public bool leftHold, rightHold, forwardHold, backHold, sprintHold;
	public bool fireHold, firePress, zoomHold, zoomPress, jumpHold, jumpPress;
	public bool grenadeHold, useHold, toggleCameraDown, toggleCameraHold;
	public float mouseWheel;
}
