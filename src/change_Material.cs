using UnityEngine;

public class change_Material : MonoBehaviour
{
	public Material[] ref_matType;
	
	// Use this for initialization
	void Start ()
	{
		// Integer Random.Range excludes the upper bound, so any entry can be picked; an empty
		// array throws.
		GetComponent<SkinnedMeshRenderer>().material = ref_matType[Random.Range(0,ref_matType.Length)];
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
