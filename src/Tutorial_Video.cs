/*
 * Skips the tutorial when the scene starts by showing a black loading overlay and hiding tutorial
 * objects, then one second later enabling gameplay objects, HUD components and UI objects and
 * hiding the overlay. A separate public method plays a skip sound through the game controller.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

using UnityEngine.Advertisements;
using SmartLocalization;
using UnityEngine.UI;

public class Tutorial_Video : MonoBehaviour
{
    public UI_helpingHand ref_UI_Special_Tasker;
    public UI_Controller ref_UI_hud;
    public UIController ref_UIhud2;
    public Camera_CrossAlerter ref_cross_autoShooter;
    public GameObject ref_Black_loading;
    public GameObject[] ref_UIObjs;
    public GameObject[] ref_scripting_objs;
    public GameObject[] ref_tutorial_objs;
    public GameObject ref_FSP;
    public GameObject ref_fakeCam;
    // Use this for initialization
    void Start()
    {
        // Start always runs the skip path, so each load of this scene goes straight to gameplay.
        skip_tutorial();
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

    public void skip_tutorial() {
        ref_Black_loading.SetActive(true);
        foreach (GameObject go in ref_tutorial_objs)
        {
            go.SetActive(false);
        }
        ref_FSP.SetActive(true);
        // Invoke finds the method by its string name, so renaming skip_stuff quietly stops the
        // delayed step.
        Invoke("skip_stuff",1.0f);
    }

    void skip_stuff()
    {
        foreach (GameObject go in ref_scripting_objs)
        {
            go.SetActive(true);
        }
        ref_UI_hud.enabled = true;
        ref_UIhud2.enabled = true;
        ref_UI_Special_Tasker.enabled = true;
        ref_Black_loading.SetActive(false);
        ref_cross_autoShooter.enabled = true;
        foreach (GameObject go in ref_UIObjs)
        {
            go.SetActive(true);
        }
    }

    public void play_skipSound()
    {
        // Sound is skipped, not thrown on, when no sound controller is assigned.
        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
        {
            Singleton<Game_Controller>.Instance.ref_soundController.play_Skip_Sound();
        }
    }
}
