using UnityEngine;

public class Damage_Test : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    /// <summary>
    /// Only writes a log line and changes no state.
    /// </summary>
    public void Damage_weldenia()
    {
        Debug.Log("MEIN MARR GAI RAFAEL MOON");
    }
}
