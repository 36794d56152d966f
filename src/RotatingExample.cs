using UnityEngine;

/// <summary>
/// Switch for the aim assist: EnemyLiner turns the view only while canMOVE is true.
/// </summary>
public class RotatingExample : MonoBehaviour {

	public bool canMOVE = true;

	void Awake () {
		// Registers in Awake so EnemyLiner can read it from its first Update.
		Singleton<Game_Controller>.Instance.ref_RotatingExample = this;
	}
}
