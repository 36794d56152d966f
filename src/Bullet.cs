using UnityEngine;

public class Bullet : MonoBehaviour 
{
	private float startTime;
	
	// Use this for initialization
	void Start () {
		startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		// Lifetime is real time, so it still ends after 2 seconds when timeScale is 0. Movement is
		// 0.8 units per second and uses scaled delta time.
		if(Time.realtimeSinceStartup - startTime < 2.0f)
			transform.Translate(new Vector3(0, 0, 1) * 0.8f * Time.deltaTime);
		else
			Destroy(gameObject);
	}
}
