using UnityEngine;

public class Unparent_ME : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		Invoke ("unparent_ME", 0.1f);
	}
	
	void unparent_ME ()
	{
		// Setting parent to null keeps the current world position and rotation.
		gameObject.transform.parent = null;
		gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
