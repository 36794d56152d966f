/*
 * Handles named UI button presses: a coroutine plays the shared click sound, waits 0.1 seconds,
 * then branches on the button name. Panels that inherit this class share the handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseUI : MonoBehaviour
{
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }

    public void ButtonClicked(string name)
    {
        StartCoroutine(butttonClick(name));
    }

    IEnumerator butttonClick(string btn_name)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the switch below is not
        // reached.
        yield return new WaitForSeconds(0.1f);

        switch (btn_name)
        {
            case "Resume":
                break;
            case "Home":
                break;
            case "Restart":
                break;
            case "Next":
                break;
            default:
                break;
        }

    }
}
