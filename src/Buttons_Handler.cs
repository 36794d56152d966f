/*
 * Keeps a UI button's label in the currently chosen language. When the button is enabled it
 * subscribes to the static UI_Theme language event and refreshes its label at once. Later
 * refreshes come whenever UI_Theme.ref_updateAllText raises that event, and disabling the button
 * unsubscribes it. Each refresh reads the saved "setlanguage" preference, switches
 * SmartLocalization to match and writes the text for the key built from btn_Name into the first
 * child's Text.
 */
using UnityEngine;
using SmartLocalization;
using ArabicSupport;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Buttons_Handler : MonoBehaviour 
{

	/// <summary>
	/// Each member name becomes part of a localization key, so renaming one changes which text the
	/// button shows; for example, play looks up key_play.
	/// </summary>
	public enum Buttons_Name
    {
        none,
        play,
        more,
        rate,
        free,
        setting,
        medikit,
        weapons,
        back ,
        yes,
        no,
        video,
        home,
        resume,
        restart,
        store,
        exith,
        next,
        missions,
        continuee,
        auto,
        languages,
        skip,
        buy,
        hunt,
        unlock_level,
    }
    public Buttons_Name btn_Name;
    public int ref_font_ID;
    public int ref_bg_ID;


	void Awake () 
    {
	


	}
	
	void Update () 
    {
	

	}
    void Start()
    {

    }
    /// <summary>
    /// Resets either ID to 0 when it falls outside the arrays on the UI_Theme registered with
    /// Game_Controller. With 3 fonts the highest valid ID is 2, so an ID of 3 or -1 becomes 0.
    /// </summary>
    void check_Exception()
    {
        int font_length = Singleton<Game_Controller>.Instance.ref_UI_Theme_Meta.ref_Text_Font.Length-1;
        int bg_length = Singleton<Game_Controller>.Instance.ref_UI_Theme_Meta.ref_bg_Sprite.Length-1;
        if (ref_font_ID > font_length || ref_font_ID< 0)
        {
            ref_font_ID = 0;

        }
        if (ref_bg_ID > bg_length || ref_bg_ID < 0)
        {
            ref_bg_ID = 0;
        }
           
    }
    public void Update_language_Theme_Meta()
    {


        // An empty or unknown preference matches no case and leaves the current language as it is.
        switch (PlayerPrefs.GetString("setlanguage"))
        {
            case "English":
                LanguageManager.Instance.ChangeLanguage("en");
                break;
            case "Chinese":
                LanguageManager.Instance.ChangeLanguage("zh-CN");
                break;
            case "Dutch":
                LanguageManager.Instance.ChangeLanguage("nl");
                break;
            case "Japanese":
                LanguageManager.Instance.ChangeLanguage("ja");
                break;
            case "Portuguese":
                LanguageManager.Instance.ChangeLanguage("pt-BR");
                break;
            case "French":
                LanguageManager.Instance.ChangeLanguage("fr-FR");
                break;
            case "Arabic":
                LanguageManager.Instance.ChangeLanguage("ar");
                break;

        }
		if(PlayerPrefs.GetString("setlanguage")=="Arabic"){
			this.gameObject.transform.GetChild(0).GetComponent<Text> ().text = ArabicFixer.Fix(LanguageManager.Instance.GetTextValue ("key_" + btn_Name.ToString ()),true,true);
         
		}
  		else{
		this.gameObject.transform.GetChild(0).GetComponent<Text> ().text = LanguageManager.Instance.GetTextValue("key_" + btn_Name.ToString());
        
		}

    }


    void OnEnable()
    {
        UI_Theme.ref_Language_UI_Theme += Update_language_Theme_Meta;
        Update_language_Theme_Meta();

    }

    void OnDisable()
    {
        UI_Theme.ref_Language_UI_Theme -= Update_language_Theme_Meta;
    }
}
