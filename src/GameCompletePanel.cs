/*
 * Results panel that credits gold each time it is enabled, equal to the scene controller's
 * total_Count times multiplier, and asks Game_Controller to unlock the next level. On Start it
 * also hides the joystick and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameCompletePanel : MonoBehaviour
{
    public int multiplier;
    public Text ref_Reward;
    int reward;


    void Start()
    {
        if (Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic != null)
            Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic.SetActive(false);

        if (Singleton<Game_Controller>.Instance.ref_Store_Inventory != null)
            Singleton<Game_Controller>.Instance.unlockNextLevel();

        Time.timeScale = 0.0f;

    }

    void OnEnable()
    {
        setValues();
        Singleton<Game_Controller>.Instance.unlockNextLevel();

    }

    void setValues()
    {
        reward = Singleton<Game_Controller>.Instance.ref_Scene_Controller.total_Count;
        // Example: a total_Count of 5 and a multiplier of 10 display 50 and add 50 to the stored
        // "Gold" value.
        reward = reward * multiplier;
        ref_Reward.text = reward.ToString();

        if (reward <= 0)
        {
            reward = 0;
        }
        PlayerPrefs.SetInt("Gold", (PlayerPrefs.GetInt("Gold", 0) + reward));
    }


}
