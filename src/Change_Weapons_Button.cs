/*
 * Shows one weapon button at a time from weapons_Buttons, stepping forward or backward with
 * wraparound and playing a button sound. btn_index holds the shown entry.
 */
using UnityEngine;

public class Change_Weapons_Button : MonoBehaviour
{
	public	GameObject[]	weapons_Buttons;
	
	private	int		btn_index;

	// Use this for initialization
	void Start ()
	{
		btn_index	=	0;
		weapons_Buttons[btn_index].SetActive(true);
	}
	
	public void Next_button()
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		btn_index++;
		// Past the end wraps to 0. With 3 buttons, index 2 goes to 3 and then 0, hiding entry 2
		// and showing entry 0.
		if (btn_index > weapons_Buttons.Length - 1) {
			btn_index = 0;
		}
		if (btn_index == 0) {
			weapons_Buttons[weapons_Buttons.Length-1].SetActive(false);
			weapons_Buttons[btn_index].SetActive(true);
		}
		else {
			weapons_Buttons[btn_index].SetActive(true);
			weapons_Buttons[btn_index - 1].SetActive(false);
		}

	}

	public void Back_button()
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		btn_index--;

		// Below 0 wraps to the last entry, and the branch below then hides entry 0 instead of
		// index + 1.
		if (btn_index < 0) {
			btn_index = weapons_Buttons.Length - 1;
		}

		if (btn_index == weapons_Buttons.Length-1) {
			weapons_Buttons[0].SetActive(false);
			weapons_Buttons[weapons_Buttons.Length-1].SetActive(true);
		}
		else {
			weapons_Buttons[btn_index + 1].SetActive(false);
			weapons_Buttons[btn_index].SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
