using UnityEngine;

public class Line_RendererTest : MonoBehaviour
{
	public GameObject reF_starting;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		
		// Each frame draws the line from this object to reF_starting. Needs a LineRenderer with at
		// least two positions.
		GetComponent<LineRenderer> ().SetPosition (0, transform.position);
		GetComponent<LineRenderer> ().SetPosition (1, reF_starting.transform.position);
	}
}
