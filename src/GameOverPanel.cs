using UnityEngine;

/// <summary>
/// Gets ButtonClicked from BaseUI so the panel's buttons can use the shared click handler.
/// </summary>
public class GameOverPanel : BaseUI
{
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }


}
