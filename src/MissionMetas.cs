using UnityEngine;

public class MissionMetas : MonoBehaviour {

	
	/// <summary>
	/// Indexed by selected level minus one, so entry 0 is level 1.
	/// </summary>
	public LevelMeta[] ref_levelMetas;
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
