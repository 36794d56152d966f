/*
 * Level select screen for the current mission. When enabled, it reads the mission's unlocked-level
 * count from PlayerPrefs, enables those buttons, shows lock images on the rest and resets the
 * selection to level 1. Clicking a level shows an interstitial ad, plays the click sound and,
 * after 0.1 seconds, moves the highlight and stores the level on Game_Controller. Start registers
 * this screen and the level count with Game_Controller, and the Next button hands off to the store
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Level_SelectionUI : MonoBehaviour
{
    /// <summary>
    /// One entry per level, in order: index 0 is level 1, matching the 1-based numbers used by
    /// changeSprite.
    /// </summary>
    [System.Serializable]
    public class Levels_Meta
    {
        public GameObject ref_level;
        public GameObject ref_lockImg;
        public GameObject ref_SelectedImg;



    }
    public Levels_Meta[] ref_total_levels;

    [System.Serializable]
    public class Level_Reward_Texts
    {
        public string Name;
        public string L_Gold_Reward;
        public string L_Cash_Reward;
        public string L_Reward_Description;
    }
    public Sprite NormalSprite, ClickedSprite;
    public GameObject LoadingScreen;
    public Level_Reward_Texts[] Rewarded_Texts;
    int availableLevels;
    int selectedMission;
    int LevelClicked;
    int pre_level_Cliked;
    int current_level_Cliked = 1;
    public Text Level_Gold_Reward;
    public Text Level_Cash_Reward;
    public Text Level_Reward_Description;

    public GameObject ref_unlock_levelBtn;
    // Start is called before the first frame update
    void Start()
    {
        LoadingScreen.SetActive(false);
        current_level_Cliked = pre_level_Cliked = 1;
        changeSprite(current_level_Cliked);
        Singleton<Game_Controller>.Instance.ref_Level_SelectionUI = this;
        Singleton<Game_Controller>.Instance.totalLevels = ref_total_levels.Length;
    }

    void OnEnable()
    {
        // Each time the screen opens, the selection and its highlight go back to level 1.
        changeSprite(1);
        Singleton<Game_Controller>.Instance.selected_Level = 1;
        selectedMission = Singleton<Game_Controller>.Instance.selected_Mission;
        availableLevels = getAvailableLevels(selectedMission);
        unlockedLevels();
    }


    void unlockedLevels()
    {

        for (int i = 0; i < ref_total_levels.Length; i++)
        {
           

            // availableLevels counts unlocked levels from the start of the list, so with a stored
            // value of 3, entries 0 to 2 are clickable and the rest show their lock image.
            if (i < availableLevels)
            {
                ref_total_levels[i].ref_level.GetComponent<Button>().enabled = true;
                ref_total_levels[i].ref_lockImg.transform.gameObject.SetActive(false);
            }
            else
            {
                ref_total_levels[i].ref_level.GetComponent<Button>().enabled = false;
                ref_total_levels[i].ref_lockImg.transform.gameObject.SetActive(true);
            }
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    int getAvailableLevels(int selectedMission)
    {
        // The key is built per mission, so mission 2 reads "Mission2Levels". A missing key
        // defaults to 1, so a fresh mission opens only its first level.
        return PlayerPrefs.GetInt("Mission" + selectedMission + "Levels", 1);
    }

    public void ButtonClicked(int levelNO)
    {
        StartCoroutine(butttonClick(levelNO));
        // The ad call runs straight after the coroutine starts, before its 0.1-second wait ends.
        AdsManager.instance.ShowInterstitial();

    }

    IEnumerator butttonClick(int level_NO)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);

        changeSprite(level_NO);
        LevelClicked = level_NO;

        Singleton<Game_Controller>.Instance.selected_Level = level_NO;
    }

    /// <summary>
    /// Turns off the previous highlight and turns on the new one. levelno must lie between 1 and
    /// the number of entries, or the array index fails.
    /// </summary>
    void changeSprite(int levelno)
    {
        pre_level_Cliked = current_level_Cliked;
        ref_total_levels[pre_level_Cliked - 1].ref_SelectedImg.SetActive(false);
        current_level_Cliked = levelno;
        ref_total_levels[current_level_Cliked - 1].ref_SelectedImg.SetActive(true);
        ref_total_levels[current_level_Cliked - 1].ref_SelectedImg.GetComponent<Image>().sprite = ClickedSprite;

    }

    public void BasicButtonClick(string name)
    {
        StartCoroutine(BasicButtonClicked(name));
    }

    IEnumerator BasicButtonClicked(string name)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);
        switch (name)
        {
            case "Next":

                // The main menu flag is set before switching to the store screen, so that screen can
                // see play was pressed.
                Singleton<Game_Controller>.Instance.ref_MainMenuUI.isplaypressed = true;
                ActionHandler.setUIScreen((int)UIScreenSpot.Store);
                break;
        }
    }
}
