/*
 * Runs the main menu. Start registers it with Game_Controller, hides its dialogs and starts the
 * background music. Each named button goes through a coroutine that plays a click sound, waits 0.1
 * s, and then opens a dialog, switches screen through ActionHandler or shows an interstitial.
 * OnEnable and OnDisable share the enable flag so the top bar's Exit/Back swap runs once when the
 * menu hides and once when it returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuUI : MonoBehaviour
{

    [SerializeField] public GameObject SettingDialouge;
    [SerializeField] public GameObject ExitDialouge;
    [SerializeField] public GameObject removeAdsButton;
    [SerializeField] public GameObject Daily_Panel;

    /// <summary>
    /// OnDisable sets this so the next OnEnable swaps the top bar back. It starts false so the very
    /// first enable leaves the top bar alone.
    /// </summary>
    bool enable = false;
    [SerializeField] public GameObject Video_Dialouge;
    [SerializeField] public GameObject Language_Pannel;

    public bool isplaypressed = false;
    private void OnEnable()
    {
        // ChangeButton flips between Exit and Back, so its calls must stay paired: one here and
        // one in OnDisable.
        if (enable)
        {
            Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton();
            enable = false;
            Debug.Log("OnEnalbe called ");
        }
        isplaypressed = false;
        Language_Pannel.SetActive(false);

    }
    private void OnDisable()
    {
        Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton();
        enable = true;
    }
    void Awake()
    {
        // Once the key exists, only a stored 1 hides the button and any other value leaves it as
        // set in the scene. On first run the key is created as 0 and the button is shown.
        if (PlayerPrefs.HasKey("removeAds"))
        {
            if (PlayerPrefs.GetInt("removeAds", 0) == 1)
            {
                removeAdsButton.SetActive(false);
            }
        }
        else
        {
            PlayerPrefs.SetInt("removeAds", 0);
            removeAdsButton.SetActive(true);
        }
    }
    // Use this for initialization
    void Start()
    {
        Debug.Log("EASY PISSY MAN");
        // Other screens reach the menu through this reference; TopBarUI forwards "Exit" and clears
        // isplaypressed through it.
        Singleton<Game_Controller>.Instance.ref_MainMenuUI = this;

        Video_Dialouge.SetActive(false);
        SettingDialouge.SetActive(false);
        ExitDialouge.SetActive(false);
        Singleton<Game_Controller>.Instance.ref_soundController.Play_backGroundMusic();

    }

    private void ShowChart()
    {
        Debug.Log("showing chart boost ");
    }



    public void ButtonClicked(string name)
    {
        StartCoroutine(butttonClick(name));
    }
    IEnumerator butttonClick(string name)
    {
        // Both top bar paths that forward "Exit" here have already played the click sound, so
        // skipping it avoids a second click.
        if (name != "Exit")
        {
            Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        }
        yield return new WaitForSeconds(.1f);
        switch (name)
        {

            case "Play":
                ActionHandler.setUIScreen((int)UIScreenSpot.GameModes);
                AdsManager.instance.ShowInterstitial();
                break;
            case "MoreApps":
                break;
            case "RateUs":
                break;
            case "Setting":
               // Setting, Exit and Daily_Reward first deactivate the background world through the
               // "Fake_World" object. GameObject.Find returns null when that object is absent or
               // inactive.
               GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
                SettingDialouge.SetActive(true);
                break;
            case "FreeCoins":
                Video_Dialouge.SetActive(true);
                break;
            case "Exit":
                GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
                AdsManager.instance.ShowInterstitial();
                ExitDialouge.SetActive(true);
                break;
            case "Daily_Reward":
                GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
                Daily_Panel.SetActive(true);
                break;
            case "Game_Featured":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=JaldeRen");
                break;
            case "Language":
                ActionHandler.setUIScreen((int)UIScreenSpot.Languages);
                break;
            case "remove_ads":

                break;
        }

    }
    /// <summary>
    /// Waits a fixed 8 s whether or not the ping replies, then reports only whether it finished
    /// within that window.
    /// </summary>
    IEnumerator CheckForConnection()
    {

        Ping png = new Ping("8.8.8.8");
        float startTime = Time.time;

        while (Time.time < startTime + 8f)
        {
            yield return new WaitForSeconds(0.1f);
        }

        if (png.isDone)
        {
            print("Connected!");
        }
        else
        {
            print("Not Connected!");
        }
    }
}
