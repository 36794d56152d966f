/*
 * Drives the touch HUD: the health bar and its color, the medkit, ammo and enemy counters, and the
 * on-screen buttons. The Down and Up handlers for each button write into the shared input
 * controller, which they reach through Singleton<Game_Controls>, and most Down handlers clear a
 * can_ flag. While that flag is false, Update clears part of the input again every frame. Start
 * registers this component on Game_Controls, where the joystick controller reaches it.
 * ButtonClicked runs pause, resume and restart after a short real-time delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class UI_Controller : MonoBehaviour
{
	public GameObject ref_painObj;
	public GameObject ref_pickUP_btn;
	public FPSPlayer ref_FPSPlayer_component;
	public Text ref_bullets;
	public Text ref_enemy_counter;
	public Text ref_painKiller;
	public Image ref_Health;
	public Image ref_Health_bg;

	public GameObject gun_3rd_person;
	public GameObject[] ref_btns_controls;

	/// <summary>
	/// Each flag is true while its button is released. A Down handler sets it false and the
	/// matching Up handler sets it back, which gates the per-frame resets in Update.
	/// </summary>
	private bool can_pick = true;
	private bool can_Switch = true;
	private bool can_Throw = true;
	private bool can_Fire = true;
	private bool can_Zoom = true;
	private bool can_jump = true;
	private bool change_Player = true;

	/// <summary>
	/// Percentage healed by one medkit: 25 becomes 0.25 of bar fill and is also passed to
	/// HealPlayer.
	/// </summary>
	private float default_heal_value = 25f;
	// Use this for initialization
	void Awake()
	{
		
	}
	void Start ()
	{





		ref_Health_bg.color = Color.green;
		update_Health();
		// Registers this instance so the joystick controller and other scripts can reach it
		// through Game_Controls.
		Singleton <Game_Controls>.Instance.ref_UI_Controller = this;
	}

	// Update is called once per frame
	void Update ()
	{


		// While the grenade button is held, grenadeHold is cleared every frame, so the throw input
		// set by weapon_gernade_Down lasts only until this Update runs.
		if(!can_Throw)
		{
			if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
			{
			Singleton <Game_Controls>.Instance.ref_input_Controller.grenadeHold = false;				
			}
		}

		if(!can_Switch)
		{
			if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
			{
			Singleton <Game_Controls>.Instance.ref_input_Controller.mouseWheel = 0f;				
			}
		}
		
		if(!can_pick)
		{
			if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
			{
			Singleton <Game_Controls>.Instance.ref_input_Controller.useHold = false;				
			}
			// The pickup button is hidden after a pick press, and invenotry_Pick_Up does not show
			// it again.
			ref_pickUP_btn.SetActive(false);
		}
		// Only firePress is cleared here, so while the fire button is held fireHold stays true and
		// the press lasts only until this Update.
		if(!can_Fire)
		{
			if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
			{
			Singleton <Game_Controls>.Instance.ref_input_Controller.firePress = false;				
			}

		}

		if(!can_Zoom)
		{
			if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
			{
				Singleton <Game_Controls>.Instance.ref_input_Controller.zoomHold = false;
				Singleton <Game_Controls>.Instance.ref_input_Controller.zoomPress=false;
			}
		}

		if(!can_jump)
		{
			if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
			{
				Singleton <Game_Controls>.Instance.ref_input_Controller.jumpHold = false;
				Singleton <Game_Controls>.Instance.ref_input_Controller.jumpPress=false;
			}
		}
	}


	/// <summary>
	/// Resets the health BAR.
	/// </summary>
	public void reset_HealthBAR()
	{
		float _healValue = default_heal_value;
		_healValue = _healValue / 100; 
		// Image.fillAmount clamps to the range 0 to 1, so healing at 0.9 leaves a full bar rather
		// than 1.15.
		ref_Health.fillAmount += _healValue;

		// Colors follow the fill: 0.7 and above is green, between 0.4 and 0.7 is yellow, and below
		// 0.4 is red. A fill of exactly 0.4 keeps the previous color.
		if(ref_Health.fillAmount >=0.7f)
		{
			ref_Health_bg.color = Color.green;
		}


		if(ref_Health.fillAmount > 0.4f && ref_Health.fillAmount < 0.7f)
		{
			ref_Health_bg.color = Color.yellow;
		}	



		if(ref_Health.fillAmount < 0.4f)
		{
			ref_Health_bg.color = Color.red;
		}

		ref_FPSPlayer_component.HealPlayer(default_heal_value , false);
	}



	/// <summary>
	/// Updates the health.
	/// </summary>
	private void update_Health()
	{
		// The medkit count is kept in PlayerPrefs, and a missing key counts as one.
		int _pain = PlayerPrefs.GetInt("Madikit",1);
		ref_painKiller.text = _pain.ToString();
	}




	/// <summary>
	/// Consumes the health.
	/// </summary>
	public void consume_Health()
	{
		int _pain = PlayerPrefs.GetInt("Madikit",1);
		// A medkit is used only when the bar is not full and at least one remains. For example, a
		// count of 1 heals once and stores 0, and later calls then do nothing.
		if(ref_Health.fillAmount < 1)
		{
			if(_pain >0)
		{
				reset_HealthBAR ();
				PlayerPrefs.SetInt("Madikit",(_pain-1));
				update_Health();	
		}

		}


	}

	/// <summary>
	/// Damages the health BAR.
	/// </summary>
	/// <param name="damge">Damge.</param>
	public void damage_HealthBAR(float damge)
	{
		if(ref_painObj!=null)
		{
			ref_painObj.SetActive(true);
		}
		// Damage is a percentage: 30 lowers the fill by 0.3, for example from 0.8 to 0.5, which
		// turns the background yellow. This method never sets green.
		damge = damge/100;
		ref_Health.fillAmount -= damge;
		if(ref_Health.fillAmount > 0.4f && ref_Health.fillAmount < 0.7f)
		{
			ref_Health_bg.color = Color.yellow;
		}	
	
		
		
		if(ref_Health.fillAmount < 0.4f)
		{
			ref_Health_bg.color = Color.red;
		}

		// Because the fill is clamped at 0, lethal damage lands exactly on 0 and triggers
		// GameFailed, and so does every later hit.
		if(ref_Health.fillAmount <=0)
		{
			Singleton <Game_Controller>.Instance.ref_UIController.GameFailed();
			Debug.Log("GAME OVER..");
		}
	}


	/// <summary>
	/// Refs the remaimaning bullets.
	/// </summary>
	/// <param name="total_Ammos">Total_ ammos.</param>
	/// <param name="bullets_Left">Bullets_ left.</param>
	public void ref_remaimaningBullets(float total_Ammos,float bullets_Left)
	{
		// Shows bullets left over the total, for example 12/60, using float formatting.
		ref_bullets.text   = bullets_Left.ToString() + "/" + total_Ammos.ToString();
	}


	/// <summary>
	/// Gets the remaimaning enemies.
	/// </summary>
	/// <param name="total_enemies">Total_enemies.</param>
	/// <param name="killed_enemies">Killed_enemies.</param>
	public void get_remaimaningEnemies(int total_enemies , int killed_enemies)
	{
		// Shows killed over total, for example 3/10.
		ref_enemy_counter.text = killed_enemies.ToString() + "/" + total_enemies.ToString();
	}
	/// <summary>
	/// Weapons the gernade down.
	/// </summary>
	public void weapon_gernade_Down()
	{
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			Singleton <Game_Controls>.Instance.ref_input_Controller.grenadeHold = true;
		}
		can_Throw = false;
		
	}
	/// <summary>
	/// Weapons the gernade up.
	/// </summary>
	public void weapon_gernade_Up()
	{
		
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			Singleton <Game_Controls>.Instance.ref_input_Controller.grenadeHold = false;
		}
		can_Throw = true;
	}

	/// <summary>
	/// Weapons the switch down.
	/// </summary>
	public void weapon_Switch_Down()
	{
		
		
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			// A wheel value of 0.1 requests a weapon change as a scroll step would. Update sets it
			// back to zero while the button is held.
			Singleton <Game_Controls>.Instance.ref_input_Controller.mouseWheel = 0.1f;
		}
		can_Switch = false;
	}
	/// <summary>
	/// Weapons the switch up.
	/// </summary>
	public void weapon_Switch_UP()
	{
		
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			Singleton <Game_Controls>.Instance.ref_input_Controller.mouseWheel = 0f;
		}
		can_Switch = true;
	}



	/// <summary>
	/// Weapons the fire down.
	/// </summary>
	public void weapon_Fire_Down()
	{
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			Singleton <Game_Controls>.Instance.ref_input_Controller.fireHold = true;
			Singleton <Game_Controls>.Instance.ref_input_Controller.firePress = true;

			can_Fire = false;
		}
		
	}

	/// <summary>
	/// Weapons the fire up.
	/// </summary>
	public void weapon_Fire_UP()
	{
		
		
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			can_Fire = true;
			Singleton <Game_Controls>.Instance.ref_input_Controller.fireHold = false;
			Singleton <Game_Controls>.Instance.ref_input_Controller.firePress = false;

		}
	}



	/// <summary>
	/// Weapons the fire hold.
	/// </summary>
	/// <param name="can_firee">If set to <c>true</c> can_firee.</param>
	public void weapon_Fire_Hold (bool can_firee)
	{
		if (Singleton <Game_Controls>.Instance.ref_input_Controller != null) {
			// Sets the gate and both fire inputs to the same value, so true acts like
			// weapon_Fire_Down and false acts like weapon_Fire_UP.
			can_Fire = can_firee;
			Singleton <Game_Controls>.Instance.ref_input_Controller.fireHold = can_firee;
			Singleton <Game_Controls>.Instance.ref_input_Controller.firePress = can_firee;
		}
	}


	/// <summary>
	/// Weapons the zoom down.
	/// </summary>
	public void weapon_Zoom_Down()
	{
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			Singleton <Game_Controls>.Instance.ref_input_Controller.zoomHold= true;
			Singleton <Game_Controls>.Instance.ref_input_Controller.zoomPress= true;
			can_Zoom = false;
		}
	}
	/// <summary>
	/// Weapons the zoom up.
	/// </summary>
	public void weapon_Zoom_UP()
	{
		
		
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			can_Zoom = true;
			Singleton <Game_Controls>.Instance.ref_input_Controller.zoomHold = false;
			Singleton <Game_Controls>.Instance.ref_input_Controller.zoomPress= false;
		}
		// Each zoom release flips the crosshair Image on or off, so its visibility alternates with
		// every zoom.
		if(Singleton <Game_Controller>.Instance.ref_Scene_Controller.ref_crossHair != null)
		{
			if(Singleton <Game_Controller>.Instance.ref_Scene_Controller.ref_crossHair.GetComponent<Image>().enabled)
			{
				Singleton <Game_Controller>.Instance.ref_Scene_Controller.ref_crossHair.GetComponent<Image>().enabled = false;
			}
			else {
				Singleton <Game_Controller>.Instance.ref_Scene_Controller.ref_crossHair.GetComponent<Image>().enabled = true;
			}
		}
	}


	/// <summary>
	/// Jump_s the pressed.
	/// </summary>
	public void Jump_Pressed()
	{	
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			Singleton <Game_Controls>.Instance.ref_input_Controller.jumpHold = true;
			Singleton <Game_Controls>.Instance.ref_input_Controller.jumpPress= true;
			can_jump = false;
		}


	}
	/// <summary>
	/// Jump_s u.
	/// </summary>
	public void Jump_UP()
	{
		
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			can_jump = true;
			Singleton <Game_Controls>.Instance.ref_input_Controller.jumpHold = false;
			Singleton <Game_Controls>.Instance.ref_input_Controller.jumpPress= false;
		}
		
	}


	/// <summary>
	/// The joystick controller calls this with true on a forward sprint and with false when the
	/// stick is released. It sets both camera-toggle inputs and the third-person gun's active
	/// state, and does nothing if no input controller exists.
	/// </summary>
	public void switch_Player(bool status)
	{
		
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			Singleton <Game_Controls>.Instance.ref_input_Controller.toggleCameraDown = status;
			Singleton <Game_Controls>.Instance.ref_input_Controller.toggleCameraHold = status;
			gun_3rd_person.SetActive(status);
			
		}
	}	


	/// <summary>
	/// Switchs the player down.
	/// </summary>
	public void switch_Player_Down()
	{
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			Singleton <Game_Controls>.Instance.ref_input_Controller.toggleCameraDown = true;
			change_Player = false;
		}
	}
	/// <summary>
	/// Switchs the player U.
	/// </summary>
	public void switch_Player_UP()
	{
		
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			change_Player = true;
			Singleton <Game_Controls>.Instance.ref_input_Controller.toggleCameraDown =false;
		}
	}

	/// <summary>
	/// Invenotrys the pick down.
	/// </summary>
	public void invenotry_Pick_Down()
	{
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			Singleton <Game_Controls>.Instance.ref_input_Controller.useHold = true;
			can_pick = false;
		}
	}
	/// <summary>
	/// Invenotrys the pick U.
	/// </summary>
	public void invenotry_Pick_Up()
	{
		
		if(Singleton <Game_Controls>.Instance.ref_input_Controller!=null)
		{
			can_pick = true;
			Singleton <Game_Controls>.Instance.ref_input_Controller.useHold = false;
		}
	}


	public void show_controls(bool status)
	{
		// Sets every control button to the same active state; the joystick controller hides them
		// during a forward sprint.
		for(int i=0; i < this.ref_btns_controls.Length; i++)
		{
			ref_btns_controls[i].SetActive(status);
		}
	}

	public void ButtonClicked(string name) {
		StartCoroutine (butttonClick (name));
	}

	/// <summary>
	/// Button click enumerator.
	/// </summary>
	/// <returns>The click.</returns>
	IEnumerator butttonClick(string btn_name)
	{
		// Button actions run 0.1 s of real time after the click, so they run while paused. Names
		// are matched exactly, and any other name does nothing.
		yield return new WaitForSecondsRealtime (0.1f);
		switch (btn_name) {
		case "Pause":
			Time.timeScale = 0;
			break;
		case "Resume":
			Time.timeScale = 1;
			break;
		case "Home":
			break;
		case "Restart":
			// timeScale is global and stays set when a scene loads, so it is reset to 1 before the
			// current scene is reloaded by name. Otherwise a restart from the pause screen would
			// stay frozen.
			Time.timeScale = 1;
			UnityEngine.SceneManagement.SceneManager.LoadScene (Application.loadedLevelName);
			break;
		case "Next":
			break;
		case "Skip":
			break;
		default:
			break;
		}
	}
}
