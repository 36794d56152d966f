/*
 * Holds inspector-set input and UI controller references; Start and Update are empty.
 */
using UnityEngine;

public class Game_Controls : Singleton<Game_Controls>
{
    public InputControl ref_input_Controller;
    public UI_Controller ref_UI_Controller;

    private void Start()
    {
    }

    private void Update()
    {
    }
}
