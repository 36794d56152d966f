/*
 * Drives an animal (level) picker for the selected mission. It reads how many levels the saved
 * progress has unlocked, tints each entry's image white when unlocked and black when locked, and
 * paints one entry gray. It also shows a clicked animal's sprite and name. OnEnable runs this
 * setup in order, and Click_Animal refreshes the sprite, the Next button's visibility and the
 * localized name for a clicked index.
 */
using UnityEngine;
using UnityEngine.UI;

public class Animal_Selection_Handler : MonoBehaviour
{

    /// <summary>
    /// current_level_Cliked picks the entry painted gray in click_Effect and the index OnEnable
    /// passes to Click_Animal; as an int field it starts at 0.
    /// </summary>
    private int pre_level_Cliked;
    private int current_level_Cliked;

    public Text animal_name;

    public Image animal_Image;

    public GameObject Next_Btn;
	
	public Animals_Details[]	ref_Animals_Details;
	
	private int availableLevels = 1;	//	one level is available
	private int selectedMission = 1;

    // Use this for initialization

    void OnEnable()
    {

		// The mission must be read first, because Basic_Level_Settings and Click_Animal both look
		// up the unlocked count saved for it.
		selectedMission = Singleton<Game_Controller>.Instance.selected_Mission;
        Basic_Level_Settings();
        // Next is shown here, and Click_Animal may hide it again if the clicked entry is locked.
        Next_Btn.SetActive(true);
		
		animal_name.text	=	ref_Animals_Details[0].ref_animal_name;
		animal_Image.sprite	=	ref_Animals_Details[0].ref_animal_sprite;

        Click_Animal(current_level_Cliked);
		
		availableLevels = getAvailableLevels(selectedMission);
		
		Debug.Log("JANAB "+ current_level_Cliked + " Robin" +pre_level_Cliked);

    }

    int getAvailableLevels(int selectedMission)
    {
       // Reads the key "Mission" + number + "Levels", for example "Mission2Levels". With no saved
       // value it returns 1, so one entry counts as unlocked.
       return PlayerPrefs.GetInt("Mission" + selectedMission + "Levels",1);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Click_Animal(int animal_no)
    {
        animal_Image.sprite	=	ref_Animals_Details[animal_no].ref_animal_sprite;

        // The post-increments pass animal_no unchanged to Check_Lock and animal_no + 1 to
        // check_Animal_Name. For example, a click on 0 checks the lock for index 0 and sets name 1
        // (stag).
        Check_Lock(animal_no++);
        check_Animal_Name(animal_no++);
    }

    void Check_Lock(int levelno)
    {
        // if levelno less than the available levels
    	int avaliableLevels = getAvailableLevels(selectedMission);
		// Next is visible only for an index below the unlocked count. With 3 unlocked, indices 0
		// to 2 show it and 3 hides it.
		if ( avaliableLevels > levelno) {
			Next_Btn.SetActive(true);
		} else {
			Next_Btn.SetActive(false);
		}
    }

    void Basic_Level_Settings()
    {
    	int avaliableLevels = getAvailableLevels(selectedMission);
        for (int i = 0; i < ref_Animals_Details.Length; i++)
        {
            if (i < avaliableLevels)
            {
               ref_Animals_Details[i].ref_animal_image.color = Color.white;
            }
            else
            {
                ref_Animals_Details[i].ref_animal_image.color = Color.black;
            }
        }
        // click_Effect repaints the unlocked entries and then overrides the current entry with
        // gray, so it must run after the white/black pass.
        click_Effect();
    }

    void click_Effect()
    {
        int avaliableLevels = getAvailableLevels(selectedMission);
        for (int i = 0; i < ref_Animals_Details.Length; i++)
        {
            if (i < avaliableLevels)
            {
                //	already level unlocked
                ref_Animals_Details[i].ref_animal_image.color = Color.white;
            }
            else {
                //	level locked
            }
        }

        ref_Animals_Details[current_level_Cliked].ref_animal_image.color = Color.gray;
    }

    void check_Animal_Name(int index)
    {
        // Indices 1 to 11 each map to one name, and any other value falls back to stag.
        switch (index)
        {
		case 1: animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.stag; break;
        case 2: animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.lion; break;
        case 3: animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.elephant; break;
        case 4:  animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.bear; break;
        case 5: animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.giraffe; break;
        case 6: animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.wolf; break;
        case 7:  animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.zebra; break;
        case 8:  animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.rhino; break;
        case 9:  animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.bull; break;
        case 10:  animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.kingkong; break;
        case 11: animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.dino; break;
		default: animal_name.gameObject.GetComponent<Text_Handler>().txt_Name = Text_Handler.Text_Name.stag; break;
        };

       // After txt_Name changes, this call refreshes the shown text from it.
       animal_name.gameObject.GetComponent<Text_Handler>().Update_language_Theme_Meta();
    }
	
	
	
	
	[System.Serializable]
	public class	Animals_Details {
		public	string		ref_animal_name;
		public	Sprite		ref_animal_sprite;
		
		public	Image		ref_animal_image;
	}
}
