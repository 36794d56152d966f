using UnityEngine;

public class MoveTargetss : MonoBehaviour {

	public GameObject Target;
	public float RotationSpeed;
	Quaternion _lookRotation;
	Vector3 _direction;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		_direction = (Target.transform.position - transform.position).normalized;
		
		_lookRotation = Quaternion.LookRotation (_direction); 
		
		// Eases toward the target each frame; once deltaTime × RotationSpeed reaches 1, it snaps
		// straight to it.
		transform.rotation = Quaternion.Slerp(transform.rotation,_lookRotation, Time.deltaTime * RotationSpeed);
		
		
	}
}
