/*
 * Top bar showing gold and gems from PlayerPrefs, with a Back/Exit button pair. While enabled,
 * UpdateTopbar is subscribed to ActionHandler.ref_UpdateUI so inventory changes redraw it. Clicks
 * and the Escape key go to UIScreens for navigation or to the main menu's Exit handling.
 * MainMenuUI calls ChangeButton to swap which of the two buttons is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopBarUI : MonoBehaviour
{

    [SerializeField]
    public GameObject BackButton;
    [SerializeField]
    public GameObject ExitButton;
    [SerializeField]
    public Text Gold_text;
    [SerializeField]
    public Text Gems_Text;
    // Use this for initialization
    private void OnEnable()
    {
        // Unsubscribing in OnDisable keeps a disabled bar out of the event. Start still draws once
        // so the values show before any event fires.
        ActionHandler.ref_UpdateUI += UpdateTopbar;

    }
    private void OnDisable()
    {
        ActionHandler.ref_UpdateUI -= UpdateTopbar;
    }
    public void UpdateTopbar()
    {
        Gold_text.text = PlayerPrefs.GetInt("Gold", 0).ToString();
        Gems_Text.text = PlayerPrefs.GetInt("Gems", 0).ToString();
    }
    void Start()
    {
        Singleton<Game_Controller>.Instance.ref_TopBarUI = this;
        UpdateTopbar();
    }

    public void ButtonClicked(string name)
    {
        // While the purchase dialog has set Constants.isDialougeScreen, clicks are dropped before
        // the sound or the delay.
        if (Constants.isDialougeScreen)
        {
            return;
        }
        StartCoroutine(butttonClick(name));
    }
    IEnumerator butttonClick(string name)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);
        switch (name)
        {

            case "Back":
                Singleton<Game_Controller>.Instance.ref_UIScreens.BackPressed();
                break;
            case "Store":
                // Needs ref_MainMenuUI, which is set in MainMenuUI.Start.
                Singleton<Game_Controller>.Instance.ref_MainMenuUI.isplaypressed = false;
                Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen((int)UIScreenSpot.Store);
                break;
            case "IAP":
                Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen((int)UIScreenSpot.IAP);
                break;
            case "Exit":
                Singleton<Game_Controller>.Instance.ref_MainMenuUI.ButtonClicked(name);
                break;
            case "MoreApps":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Ralviro");
                break;
            case "Achivements":
                break;
            case "LeaderBoard":
                break;
        }

    }
    public void ChangeButton()
    {
        // Only the Exit button's state decides: if hidden it is shown and Back hidden, otherwise
        // the reverse, so two calls return to the start.
        if (!ExitButton.activeSelf)
        {
            ExitButton.SetActive(true);
            BackButton.SetActive(false);
        }
        else
        {
            ExitButton.SetActive(false);
            BackButton.SetActive(true);

        }
    }
    // Update is called once per frame
    void Update()
    {
        // Escape follows the visible button: with Exit shown it opens the menu's exit flow,
        // otherwise it goes back a screen. The isDialougeScreen check in ButtonClicked does not
        // run here.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
            if (ExitButton.activeSelf)
            {
                Singleton<Game_Controller>.Instance.ref_MainMenuUI.ButtonClicked("Exit");
            }
            else
            {
                Singleton<Game_Controller>.Instance.ref_UIScreens.BackPressed();
            }
        }
    }
}
