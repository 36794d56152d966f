/*
 * Keeps one persistent theme object across scene loads and hands out its fonts and background
 * sprites by index. It also owns the static event that language changes raise to refresh text.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;
using System;

public class UI_Theme : MonoBehaviour 
{
    public Text ref_text;
    public Font[] ref_Text_Font;
    public Sprite[] ref_bg_Sprite;
    public static event Action ref_Language_UI_Theme;

	private static UI_Theme instance = null;
    
	
	void Awake () 
    {

        // The first instance registers itself with Game_Controller and survives scene loads; any
        // later copy is destroyed.
        if (!instance)
        {
            instance = this;
            Singleton<Game_Controller>.Instance.ref_UI_Theme_Meta = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

 
        

      

    }

   
	
	
    
    public Font get_Font(int font_ID)
    {
        return ref_Text_Font[font_ID];
    }

    public Sprite get_BG(int BG_ID)
    {
        return ref_bg_Sprite[BG_ID];
    }

    public static void ref_updateAllText()
    {
        if (ref_Language_UI_Theme != null)
        {
            ref_Language_UI_Theme();
        }
    }



	
}
