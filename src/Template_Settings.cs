/*
 * Holds arrays of fonts and background sprites and returns an element by index; an ID outside its
 * array throws.
 */
using UnityEngine;

public class Template_Settings : MonoBehaviour
{
    public Font[] ref_Text_Font;
    public Sprite[] ref_bg_Sprite;

	void Awake () 
    {
	    
	}
	
	void Start () 
    {
        
	}

    public Font get_Font(int font_ID)
    {
        return ref_Text_Font[font_ID];
    }

    public Sprite get_BG(int BG_ID)
    {
        return ref_bg_Sprite[BG_ID];
    }
}
