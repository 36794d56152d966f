using UnityEngine;

public class WeaponsHandler : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Registers in Awake so other scripts can read it from Start on.
		Singleton<Game_Controller>.Instance.ref_weaponsHandler = this;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
