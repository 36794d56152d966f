using UnityEngine;

/// <summary>
/// Pause panel on BaseUI with no behaviour of its own.
/// </summary>
public class PausePanel : BaseUI
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
