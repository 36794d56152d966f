/*
 * Manages the language selection screen and the saved language choice. Awake registers the handler
 * with Game_Controller and shows the device language; Start reads the saved choice and applies it
 * through Change_Lang. Change_Lang highlights the chosen entry, switches SmartLocalization, saves
 * the "setlanguage" name and raises UI_Theme.ref_updateAllText so subscribed labels refresh. The
 * three switches share one mapping (0 English, 1 Chinese, 2 Dutch, 3 Japanese, 4 Portuguese, 5
 * French, 6 Arabic), which must match the order of ref_languages and flag_sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class Language_Handler : MonoBehaviour 
{
    public Dropdown dropdown;
    public Text ref_Default_language_Text;
    public Image ref_Default_Language_img;
    public GameObject[]  ref_languages;
    public Sprite[] flag_sprites;
    public Sprite normal_Sprite;
    public Sprite selected_Sprite;
    public GameObject MM;
    public GameObject Camera_Anim;


    /// <summary>
    /// These are the indexes into ref_languages of the previously and currently highlighted
    /// entries; both start at 0.
    /// </summary>
    int prev_lang;
    int current_lang;
   
    


    void Awake()
    {
        Singleton<Game_Controller>.Instance.ref_Language_Handler = this;
        Debug.Log("The system language is "+Application.systemLanguage);
		// Awake runs before Start. This call shows the device language and, when no language was
		// chosen yet, saves it through Change_Lang, so "setlanguage" always holds a value by the
		// time check_Selected_Language reads it.
		set_System_Language();
    }

    public void onValueChanged()
    {

    }

    void OnEnable()
    {
        onValueChanged();
    }
    void Start()
    {
        check_Selected_Language();
        
    }
    /// <summary>
    /// Counts Change_Lang calls and is used only in its log message.
    /// </summary>
    int update_Count;
    /// <summary>
    /// Lang_index is used to index ref_languages before the switch, so it must be within that
    /// array; the default case sends any other in-range index to English. For example, with
    /// current_lang at 2, calling Change_Lang(5) unhighlights entry 2 and highlights entry 5.
    /// </summary>
    public void Change_Lang(int Lang_index)
    {
        
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        prev_lang = current_lang;
        current_lang = Lang_index;
        
        // The previous entry is reset before the current one is marked, so selecting the entry
        // that is already selected leaves it highlighted.
        ref_languages[prev_lang].gameObject.GetComponent<Image>().sprite = normal_Sprite;
        ref_languages[current_lang].gameObject.GetComponent<Image>().sprite = selected_Sprite;
        ref_languages[prev_lang].gameObject.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        ref_languages[current_lang].gameObject.transform.GetChild(0).GetComponent<Text>().color = Color.green;
        
       
        Debug.Log("Weldenia Index is "+Lang_index);
        switch (Lang_index)
        {

            case 0:
                LanguageManager.Instance.ChangeLanguage("en");
                PlayerPrefs.SetString("setlanguage", "English");
                break;
            case 1:
                LanguageManager.Instance.ChangeLanguage("zh-CN");
                PlayerPrefs.SetString("setlanguage", "Chinese");
                break;
            case 2:
                LanguageManager.Instance.ChangeLanguage("nl");
                PlayerPrefs.SetString("setlanguage", "Dutch");
                break;
            case 3:
                LanguageManager.Instance.ChangeLanguage("ja");
                PlayerPrefs.SetString("setlanguage", "Japanese");
                break;
            case 4:
                LanguageManager.Instance.ChangeLanguage("pt-BR");
                PlayerPrefs.SetString("setlanguage", "Portuguese");
                break;
            case 5:
                LanguageManager.Instance.ChangeLanguage("fr-FR");
                PlayerPrefs.SetString("setlanguage", "French");
                break;
            case 6:
                LanguageManager.Instance.ChangeLanguage("ar");
                PlayerPrefs.SetString("setlanguage", "Arabic");
                break;
            default:
                LanguageManager.Instance.ChangeLanguage("en");
                  PlayerPrefs.SetString("setlanguage", "English");
                break;
        }

        // Raises the static language event so subscribed labels, such as Buttons_Handler and
        // Text_Handler instances, re-read the preference saved above.
        UI_Theme.ref_updateAllText();

        Debug.Log("language updated " + update_Count++ + " set language index is " + Lang_index);

    }



    /// <summary>
    /// Stores an index under the "Language" key, which is separate from the "setlanguage" name that
    /// Change_Lang writes; get_Language returns 0 when the key is absent.
    /// </summary>
    public void set_Language(int language_Index)
    {
        PlayerPrefs.SetInt("Language", language_Index);
           
    }

    public int get_Language()
    {
        return PlayerPrefs.GetInt("Language", 0);
    }

    public void back()
    {

    }
    /// <summary>
    /// Maps the saved language name back to its index and reapplies it through Change_Lang, which
    /// also rewrites the preference. An empty or unknown name leaves lang_index at 0, so English is
    /// applied and saved.
    /// </summary>
    void check_Selected_Language()
    {

        int lang_index = 0;

        switch (PlayerPrefs.GetString("setlanguage"))
        {
            case "English":
                LanguageManager.Instance.ChangeLanguage("en");
                lang_index = 0;
                break;
            case "Chinese":
                LanguageManager.Instance.ChangeLanguage("zh-CN");
                lang_index = 1;
                break;
            case "Dutch":
                LanguageManager.Instance.ChangeLanguage("nl");
                lang_index = 2;
                break;
            case "Japanese":
                LanguageManager.Instance.ChangeLanguage("ja");
                lang_index = 3;
                break;
            case "Portuguese":
                LanguageManager.Instance.ChangeLanguage("pt-BR");
                lang_index = 4;
                break;
            case "French":
                LanguageManager.Instance.ChangeLanguage("fr-FR");
                lang_index = 5;
                break;
            case "Arabic":
                LanguageManager.Instance.ChangeLanguage("ar");
                lang_index = 6;
                break;

        }
        Change_Lang(lang_index);
     
        
    }
    /// <summary>
    /// Shows the device language as the default option, with its flag. System language names
    /// outside the seven cases fall back to English, index 0. The choice is saved through
    /// Change_Lang only when no "setlanguage" key exists yet, so a language the player picked
    /// earlier is not replaced.
    /// </summary>
    public void set_System_Language()
    {
        int system_language = 0;
        switch (Application.systemLanguage.ToString())
        {

            case "English":
                LanguageManager.Instance.ChangeLanguage("en");
                ref_Default_language_Text.text = "Default(English)";
                system_language = 0;
                break;
            case "Chinese":
                LanguageManager.Instance.ChangeLanguage("zh-CN");
                ref_Default_language_Text.text = "Default(Chinese)";
                system_language = 1;
                break;
            case "Dutch":
                LanguageManager.Instance.ChangeLanguage("nl");
                ref_Default_language_Text.text = "Default(Dutch)";
                system_language = 2;
                break;
            case "Japanese":
                LanguageManager.Instance.ChangeLanguage("ja");
                ref_Default_language_Text.text = "Default(Japanese)";
                system_language = 3;
                break;
            case "Portuguese":
                LanguageManager.Instance.ChangeLanguage("pt-BR");
                ref_Default_language_Text.text = "Default(Portuguese)";
                system_language = 4;
                break;
            case "French":
                LanguageManager.Instance.ChangeLanguage("fr-FR");
                ref_Default_language_Text.text = "Default(French)";
                system_language = 5;
                break;
            case "Arabic":
                LanguageManager.Instance.ChangeLanguage("ar");
                ref_Default_language_Text.text = "Default(Arabic)";
                system_language = 6;
                break;
            default:
                LanguageManager.Instance.ChangeLanguage("en");
                ref_Default_language_Text.text = "Default(English)";
                system_language = 0;
                break;
        }
        ref_Default_Language_img.sprite = flag_sprites[system_language];
        if (!PlayerPrefs.HasKey("setlanguage"))
            Change_Lang(system_language);



    }
}
