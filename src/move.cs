/*
 * Turns the object with physics while the left mouse button is dragged. Update records where a
 * drag started and which buttons are held. FixedUpdate applies torque from the drag offset, so
 * turning speeds up with distance, and angular drag slows it after release.
 */
using UnityEngine;

public class move : MonoBehaviour
{
	// Gimbal
	private Vector3 mouseOrigin;
	private bool isPanning = false;
	private bool isRotating = false;
	private bool isZooming = false;
	
	// Speed
	public float turnSpeed = 35;
	public float panSpeed = 360;
	public float zoomSpeed = 500;
	
	// Drag
	public float turnDrag = 5;
	public float panDrag = 3.5f;
	public float zoomDrag = 3.3f;

		void Awake()
	{
		// A Rigidbody with gravity off lets torque turn the object without it falling.
		gameObject.AddComponent<Rigidbody>();
		GetComponent<Rigidbody>().useGravity = false;
	}
	
	void Update()
	{
		// Unit Detection (Put your own code here to map it to user input)
		if (Input.GetMouseButtonDown(0))
		{
			mouseOrigin = Input.mousePosition;
			isRotating = true;
		}
		if (Input.GetMouseButtonDown(1))
		{
			mouseOrigin = Input.mousePosition;
			isPanning = true;
		}
		if (Input.GetMouseButtonDown(2))
		{
			mouseOrigin = Input.mousePosition;
			isZooming = true;
		}
		if (!Input.GetMouseButton(0))
		{
			isRotating = false;
		}
		if (!Input.GetMouseButton(1))
		{
			isPanning = false;
		}
		if (!Input.GetMouseButton(2))
		{
			isZooming = false;
		}
	}
	
	void FixedUpdate()
	{
		// Rotation
		if (isRotating)
		{
			// The offset is a fraction of the screen: dragging half the width right gives x 0.5,
			// which is torque 17.5 about local up at turnSpeed 35.
			Vector3 offset = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
			GetComponent<Rigidbody>().angularDrag = turnDrag;
			GetComponent<Rigidbody>().AddTorque(-offset.y * turnSpeed * transform.right, ForceMode.Acceleration);
			GetComponent<Rigidbody>().AddTorque(offset.x * turnSpeed * transform.up, ForceMode.Acceleration);
		}
	}
}
