/*
 * Keeps a UI Text on the same object in the currently chosen language, with txt_Name choosing the
 * localization key. Start refreshes the text once. OnEnable subscribes to the UI_Theme language
 * event and raises it straight away, so enabling one label refreshes every subscribed label, this
 * one included. Each refresh reads the saved "setlanguage" preference, switches SmartLocalization
 * to match, clamps the font ID and writes the looked-up text.
 */
using UnityEngine;
using SmartLocalization;
using ArabicSupport;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Text_Handler : MonoBehaviour
{
    /// <summary>
    /// The localization key is "key_" plus the member name, so lion reads key_lion; renaming a
    /// member changes the key that is looked up.
    /// </summary>
    public enum Text_Name
    {
        congratsh,
        congratsd,
        failh,
        faild,
        gcompleted,
        gfailed,
        gpaused,
        missions,
        levels,
        inapp,
        store,
        setting,
        music,
        sound,
        sensitivity,
        exith,
        exitd,
        hotgames,
        daily,
        day,
        pleaseWait,
        skip,
        clearDes,
        failedDes,
        tips,
        description,
        facethefear,
        equipped,
        ammosarelimitedusewisely,
        animalkilled,
        animlasnames,
        beawareofattackinganimals,
        bestofluck,
        bulletsused,
        gohuntcarnivorousanimalsonly,
        loading,
        missiontips,
        remainingtime,
        reward,
        youcanclaimyourreward,
        enemies,
        score,
        congratsreward,
        failedreward,
        deathvalley,
        mysteriousland,
        unleashthebeast,
        videoisnotavailable,
        stag,
        lion,
        elephant,
        bear,
        giraffe,
        wolf,
        zebra,
        rhino,
        bull,
        kingkong,
        dino,
        jeep,
        legojeep,
        rubicon,
        heli,
        
    }
    public Text_Name txt_Name;
    public int ref_font_ID;

    void onEnable()
    {

    }
    void Awake()
    {

    }

    void Update()
    {


  
    }

    void Start()
    {
        Update_language_Theme_Meta();
    }
    /// <summary>
    /// Needs UI_Theme to have registered itself with Game_Controller first. An ID past the last
    /// font, or below 0, is reset to 0.
    /// </summary>
    void check_Exception()
    {
        int font_length = Singleton<Game_Controller>.Instance.ref_UI_Theme_Meta.ref_Text_Font.Length-1;
        if (ref_font_ID > font_length || ref_font_ID < 0)
        {
            ref_font_ID = 0;

        }
    }
    public void Update_language_Theme_Meta()
    {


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
        check_Exception();
        // Arabic strings pass through ArabicFixer before display; other languages are shown as
        // LanguageManager returns them.
        if (PlayerPrefs.GetString("setlanguage") == "Arabic")
        {
            this.gameObject.transform.GetComponent<Text>().text = ArabicFixer.Fix(LanguageManager.Instance.GetTextValue("key_" + txt_Name.ToString()), true, true);
        }
        else
        {
            this.gameObject.transform.GetComponent<Text>().text = LanguageManager.Instance.GetTextValue("key_" + txt_Name.ToString());
        }


    }
    void OnEnable()
    {
        // Subscribing before raising the event makes this label part of the refresh that the event
        // triggers.
        UI_Theme.ref_Language_UI_Theme += Update_language_Theme_Meta;
        UI_Theme.ref_updateAllText();

    }

    void OnDisable()
    {
        // Unsubscribing stops the static event from calling this label while it is disabled.
        UI_Theme.ref_Language_UI_Theme -= Update_language_Theme_Meta;
    }
}
