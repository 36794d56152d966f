/*
 * Shows the mission list. Awake reads the unlocked count from PlayerPrefs. Start publishes the
 * screen and the mission count to Game_Controller and locks or unlocks each entry. A click either
 * selects an unlocked mission and opens the game-mode screen, or tries to buy a locked one with
 * gold. Every purchase attempt reuses one popup and rewrites its heading and message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Mission_SelectionUI : MonoBehaviour
{

    int availableMissions;
    public GameObject ref_popUP;
    public Text ref_heading;
    public Text ref_msg;

    private void OnEnable()
    {
        ref_popUP.SetActive(false);
    }
    // Use this for initialization
    void Awake()
    {
        // The default of 1 keeps the first mission open on a fresh install. The clamp means a
        // stored 12 with 10 entries unlocks all 10.
        availableMissions = PlayerPrefs.GetInt("UnlockedMissions", 1);
        if(availableMissions > ref_total_missions.Length)
        {
            availableMissions = ref_total_missions.Length;
        }
    }
    void unlockedMisssions()
    {
        // Entries whose index is below availableMissions are open; with 3, indexes 0 to 2 open and
        // the rest show their lock image.
        for (int i = 0; i < ref_total_missions.Length; i++)
        {
            if (i < availableMissions)
            {
                ref_total_missions[i].is_Available = true;
                ref_total_missions[i].ref_lockImg.transform.gameObject.SetActive(false);
            }
            else
            {
                ref_total_missions[i].is_Available = false;
                ref_total_missions[i].ref_lockImg.transform.gameObject.SetActive(true);

            }
        }
    }
    void Start()
    {
        Singleton<Game_Controller>.Instance.ref_Mission_SelectionUI = this;
        Singleton<Game_Controller>.Instance.totalMissions = ref_total_missions.Length;
        unlockedMisssions();
    }

    public Missions_Meta[] ref_total_missions;
    /// <summary>
    /// Inspector data for each mission. is_Available is rebuilt from PlayerPrefs at start, and
    /// price is the gold needed to unlock.
    /// </summary>
    [System.Serializable]
    public class Missions_Meta
    {
        public GameObject ref_mission;
        public GameObject ref_lockImg;
        public bool is_Available;
        public int price;
    }
    public void ButtonClicked(int missionNO)
    {
        StartCoroutine(butttonClick(missionNO));
    }
    IEnumerator butttonClick(int mission_NO)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        // Buttons pass 1-based numbers, so mission 1 is index 0.
        int mission_index = mission_NO - 1;
        yield return new WaitForSeconds(.1f);
        if (ref_total_missions[mission_index].is_Available)
        {
            Singleton<Game_Controller>.Instance.selected_Mission = mission_NO;
            Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen((int)UIScreenSpot.GameModes);
            Debug.Log("here you are in if statement !");
        }
        else if (!ref_total_missions[mission_index].is_Available)
        {
            // Gold is deducted only after the check passes; a price of 500 with 600 gold leaves
            // 100.
            if (Singleton<Game_Controller>.Instance.ref_Store_Inventory.isValidPurchase(ref_total_missions[mission_index].price))
            {
                ref_total_missions[mission_index].is_Available = true;
                ref_total_missions[mission_index].ref_lockImg.transform.gameObject.SetActive(false);

                Singleton<Game_Controller>.Instance.ref_Store_Inventory.Consume_Total_Gold(ref_total_missions[mission_index].price);
                Singleton<Game_Controller>.Instance.unlockMissionNO(mission_NO);
                ref_heading.text = "Congratulation";
                ref_msg.text = "You have successfully unlocked the next Mission.";
                ref_popUP.SetActive(true);
            }
            else
            {
                ref_heading.text = "Not enough Coins";
                ref_msg.text = "Go to sotre and purchase some Coins.";
                ref_popUP.SetActive(true);
            }

        }
    }

    public void Disable_POPUP()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        ref_popUP.SetActive(false);
    }
}
