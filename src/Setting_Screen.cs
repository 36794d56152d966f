/*
 * Settings dialog. Each enable loads the sensitivity slider from the Constants object held by
 * Game_Controller, and Set_Sensitivity writes it back. The Sound and Music buttons write a status
 * chosen from the current one, then redraw both icons through ChangeSprite. OK closes the dialog
 * by deactivating its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Setting_Screen : MonoBehaviour
{


    public GameObject Sound_btn;
    public GameObject Music_btn;

    public Sprite OnSprite;
    public Sprite OffSprite;
    public Slider sensitivity_Slider;
    bool enable = false;

    // Use this for initialization
    private void OnEnable()
    {
        // It reloads on every enable, not once, so the slider shows any value changed since the
        // dialog was last open.
        sensitivity_Slider.value = Singleton<Game_Controller>.Instance.ref_Constants._Get_Sensitivity_Bar();
    }
    void Start()
    {
        ChangeSprite();
    }

    public void Set_Sensitivity()
    {
        float value = sensitivity_Slider.value;
        // Stores the slider's current value through Constants, within whatever range the slider
        // allows.
        Singleton<Game_Controller>.Instance.ref_Constants._Set_Sensitivity_Bar(value);
    }
    public void ButtonClicked(string name)
    {
        Debug.Log("name is " + name);
        StartCoroutine(butttonClick(name));

    }
    IEnumerator butttonClick(string name)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);
        switch (name)
        {
            case "OK":
                gameObject.SetActive(false);
                break;
            case "Sound":
                // A current true passes 1 and false passes 0; what those numbers mean is left to
                // Constants.
                if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
                {
                    Singleton<Game_Controller>.Instance.ref_Constants._Set_Sound_Status(1);
                }
                else
                {
                    Singleton<Game_Controller>.Instance.ref_Constants._Set_Sound_Status(0);
                }
                // Both icons are redrawn from the stored status after the write.
                ChangeSprite();
                break;
            case "Music":
                if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status())
                {
                    Singleton<Game_Controller>.Instance.ref_Constants._Set_Music_Status(1);
                }
                else
                {
                    Singleton<Game_Controller>.Instance.ref_Constants._Set_Music_Status(0);
                }
                ChangeSprite();
                break;
        }
    }
    /// <summary>
    /// True shows OnSprite and false shows OffSprite. Start calls this so the icons match before
    /// any click.
    /// </summary>
    private void ChangeSprite()
    {

        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status())
        {
            Music_btn.GetComponent<Image>().sprite = OnSprite;
        }
        else
        {
            Music_btn.GetComponent<Image>().sprite = OffSprite;
        }

        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
        {
            Sound_btn.GetComponent<Image>().sprite = OnSprite;
        }
        else
        {
            Sound_btn.GetComponent<Image>().sprite = OffSprite;
        }

    }
}
