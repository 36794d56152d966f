/*
 * Rotates the object from a direction vector handed in through Aim, accumulating yaw and pitch
 * each frame and clamping each to its range.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/MouseLook_c")]

public class MouseLook_c : MonoBehaviour {

	private float rotationY = 0F;
	private float rotationX = 0F;
	private Vector2 mouseDirection;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;

	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -60F;
	public float maximumY = 60F;

	void Update ()
	{

			// The stored direction is re-applied every frame until Aim changes it. For example, x
			// of 0.1 with sensitivity 15 turns the object by 1.5 degrees per frame.
			rotationX += mouseDirection.x * sensitivityX;
			rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);

			rotationY += mouseDirection.y * sensitivityY;
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
			// Pitch is negated, so a positive y turns the view upward.
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);

	}

	void Start ()
	{
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}

	public void Aim (Vector2 direction)
	{
		mouseDirection = direction;
	}
}
