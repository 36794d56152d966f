// Asset stand-in (not the real first-person kit): walks the player from the InputControl direction and sprint flags.
using UnityEngine;

public class FPSRigidBodyWalker : MonoBehaviour
{
	public float walkSpeed = 4f;
	public float sprintSpeed = 8f;

	void Update()
	{
		InputControl input = Singleton<Game_Controls>.Instance.ref_input_Controller;
		if (input == null)
			return;
		float ahead = (input.forwardHold ? 1f : 0f) - (input.backHold ? 1f : 0f);
		float side = (input.rightHold ? 1f : 0f) - (input.leftHold ? 1f : 0f);
		if (ahead == 0f && side == 0f)
			return;
		// Facing on the XZ plane, so looking up or down does not lift the player.
		Vector3 forward = new Vector3(transform.forward.x, 0f, transform.forward.z).normalized;
		Vector3 right = new Vector3(transform.right.x, 0f, transform.right.z).normalized;
		Vector3 move = (forward * ahead + right * side).normalized;
		transform.position += move * (input.sprintHold ? sprintSpeed : walkSpeed) * Time.deltaTime;
	}
}
