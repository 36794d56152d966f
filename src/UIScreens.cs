/*
 * Switches between full-screen panels indexed by UIScreenSpot. setScreen hides the current panel,
 * shows the requested one and records the panel left in a history list. BackPressed returns to the
 * last recorded panel. Both activate "Fake_World" only on screen 0.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Values index ref_screens, so the array order must match this enum.
/// </summary>
public enum UIScreenSpot
{
    Splash = 0,
    MainMenu = 1,
    GameModes = 2,
    Store = 3,
    IAP = 4,
    WeaponSelection = 5,
    Languages = 6,
    FriendSelection = 7

}
public class UIScreens : MonoBehaviour
{
    [SerializeField] public Camera[] ref_cams;
    [SerializeField] public Animator ref_anim;
    [SerializeField] public GameObject[] ref_screens;

    int prev_Screen;
    int current_Screen;
    List<int> screenList;
    private void OnEnable()
    {
        ActionHandler.ref_UIScreens += setScreen;
    }
    private void OnDisable()
    {
        ActionHandler.ref_UIScreens -= setScreen;
    }
    // Use this for initialization
    void Start()
    {
        screenList = new List<int>();
        Singleton<Game_Controller>.Instance.ref_UIScreens = this;
    }

    public void setScreen(int screenIndex)
    {
        // current_Screen starts at 0, so the first call hides panel 0.
        prev_Screen = current_Screen;
        current_Screen = screenIndex;
        ref_screens[prev_Screen].SetActive(false);
        ref_screens[current_Screen].SetActive(true);

        if (current_Screen > 0)
        {
            GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
        }
        else
        {
            GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(true);    
        }
        // Each screen is recorded at most once. Starting at 0, going to 1, 3 and 4 leaves [0, 1,
        // 3]. BackPressed then returns to 3 and removes it, leaving [0, 1].
        if(!screenList.Contains(prev_Screen) && prev_Screen != screenIndex)
        {
            screenList.Add(prev_Screen);
        }
    }

    public void BackPressed()
    {
        int index = screenList.Count - 1;
        // With one entry, index is already 0 and that entry is used.
        if (index <=  0)
        {
            index = 0;
        }
        prev_Screen = current_Screen;
        ref_screens[current_Screen].SetActive(false);
        current_Screen = screenList[index];
        ref_screens[current_Screen].SetActive(true);

        if (current_Screen > 0)
        {
            GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
        }
        else
        {
            GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(true);
        }

        screenList.Remove(current_Screen);
    }
}
