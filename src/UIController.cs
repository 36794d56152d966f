/*
 * Runs the HUD and the flow of a match in a first-person level. Gameplay calls (damage, ammo,
 * fire, jump, weapon change) and UI buttons come in, and the class shows the results in bars, text
 * and panels. Button presses go through ButtonClicked, which starts a coroutine that plays a click
 * and then acts on the button's name. Ending a match depends on ref_gameStatus: the first call to
 * GameCompleted or GameFailed sets it to Complete, and later calls to either return early.
 * Time.timeScale is set to 0 to pause and set back to 1 before resuming or loading a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// Escape opens the pause panel only while the status is None. Once the status is Complete,
    /// further calls to GameCompleted and GameFailed are blocked.
    /// </summary>
    public enum GameStatus
    {
        None,
        Running,
        Complete
    }

    public GameObject ref_fpsPlayer_root, ref_fpsPlayer, ref_fpsWeapons;
    public Camera ref_mainCam;
    public GameObject[] ref_GamePlay_panels;
    public GameObject[] ref_objects_fake_Intro;

    public float oxygen_Value;

    public Image ref_crossHair;

    public AudioSource ref_oxygenSoud;

    public GameObject ref_skip, ref_LoadingScreen;

    /// <summary>
    /// Index 0 is the pause panel, 1 the complete panel and 2 the fail panel, so this array needs
    /// at least three entries.
    /// </summary>
    public GameObject[] ref_gameStatusPanel;
    public GameObject[] ref_objs_To_Hide;
    public GameObject ref_fake_World;
    [HideInInspector]
    public bool can_Jump;
	public GameObject ref_painObj;

    public Text ref_ammos_Info;

    public Image ref_HealthBar, ref_OxygenBar;
    public Text ref_availble_HealthTEXT;

    [HideInInspector]
    public bool canFire;
    /// <summary>
    /// FireG stamps this value and Update compares against it to space out shots.
    /// </summary>
    float last_Fire_Time;
    /// <summary>
    /// Set to false by jump and back to true one second later, so jump presses are rate-limited.
    /// </summary>
    bool can_Click = true;
    bool can_call_Status = true;

    int weaponIndex;
    public GameObject[] ref_basicUI;

    public GameObject ref_damgaeFader;
    public GameStatus ref_gameStatus;

    [HideInInspector]
    public bool is_Firing;

    [HideInInspector]
    public bool is_reloading;

    void Awake()
    {
        // Runs in Awake, so the background music stops before any Start code in the scene runs.
        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
            Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.Stop();
        

    }



    void Start()
    {

		AdsManager.instance.HideBanner();
        // Registers this instance on the shared Game_Controller so other scripts can reach the
        // HUD.
        Singleton<Game_Controller>.Instance.ref_UIController = this;
        weaponIndex = 0;
        ref_HealthBar.color = Color.green;
        update_Health();

    }
    /// <summary>
    /// Turns off every object listed in ref_objs_To_Hide.
    /// </summary>
    void disableObjectsForGameFail_VIDEO()
    {
        foreach(GameObject objToHide in ref_objs_To_Hide)
        {
            objToHide.SetActive(false);
        }
    }

    public GameObject ChangeModeButton;

    public Text Remaining_Time;
    void Update()
    {
        // While fire is held, FireG runs at most once every 0.27 seconds.
        if (canFire)
        {
            // Example: after a shot at 10.0 s, held fire shoots again on the first frame later
            // than 10.27 s.
            if (Time.time - last_Fire_Time > 0.27f)
                FireG();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Singleton<Game_Controller>.Instance.ref_soundController != null)
                Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();

            // Unlike the Pause button, Escape neither hides the joystick nor shows an ad.
            if (ref_gameStatus.Equals(GameStatus.None))
            {


                // A press while already paused finds the panel shown and changes nothing.
                if (!ref_gameStatusPanel[0].activeSelf)
                {
                    Time.timeScale = 0.0f;
                    ref_gameStatusPanel[0].SetActive(true);


                }

            }





        }


    }

    public void play_whistle()
    {

        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
            Singleton<Game_Controller>.Instance.ref_soundController.play_whistle_fishes();

    }


    void GameCompleteVoiceOver()
    {
        Singleton<Game_Controller>.Instance.ref_soundController.playGameComplete();
    }

    public void GameCompleted()
    {
     
        if (ref_gameStatus.Equals(GameStatus.Complete))
            return;

        // Invoke runs on scaled time, so pausing between these calls delays both the voice-over (2
        // s) and the complete panel (7 s).
        Invoke("GameCompleteVoiceOver", 2.0f);
        Invoke("GameComplete", 7.0f);
      
        // The status is set straight away, so a second call during the 7 s wait, or a GameFailed
        // call, returns at the check above.
        ref_gameStatus = GameStatus.Complete;
    }

    public void GameFailed()
    {

		if (ref_gameStatus.Equals (GameStatus.Complete))
			return;


        can_call_Status = false;
        // The fail panel appears after 0.24 s of scaled time.
        Invoke("GameFail", 0.24f);

        ref_gameStatus = GameStatus.Complete;
    }

    void GameComplete()
    {
        ref_gameStatusPanel[1].SetActive(true);

        AdsManager.instance.ShowInterstitial();




    }

    public void ResetTime() {
        Time.timeScale = 1;
        }

    void GameFail()
    {
        ref_gameStatusPanel[2].SetActive(true);
        AdsManager.instance.ShowUnityAd();



    }




    public void ButtonClicked(string name)
    {

        StartCoroutine(butttonClick(name));
    }



    IEnumerator butttonClick(string btn_name)
    {
        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
            Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        // A realtime wait still finishes when timeScale is 0, so Resume works from the pause
        // panel.
        yield return new WaitForSecondsRealtime(0.1f);

        switch(btn_name)
        {


            case "featured_game":
                  Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
                break;

		case "Pause":

			if (Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic != null) {
					Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic.SetActive(false);
			}
				AdsManager.instance.ShowUnityAd();
				Time.timeScale=0;
                    ref_gameStatusPanel[0].SetActive(true);

				if (ref_gameStatus.Equals (GameStatus.None)) {
				}
                break;
            case "Resume":

                Time.timeScale = 1;
                if (Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic != null)
                {
                    Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic.SetActive(true);
                }
                ref_gameStatusPanel[0].SetActive(false);
                break;
            case "Home":

                Time.timeScale = 1;
                    AdsManager.instance.ShowInterstitial();

				// Home only turns on the loading screen here and loads no scene.
				ref_LoadingScreen.SetActive (true);
                break;
            case "Restart":

                Time.timeScale = 1;
                AdsManager.instance.ShowInterstitial();

                // Reloads the current scene. The Next case raises selected_Level first and then
                // reloads this same scene.
                SceneManager.LoadScene(Application.loadedLevelName);

                break;

            case "Next":
                AdsManager.instance.ShowInterstitial();

                Time.timeScale = 1;

				ref_LoadingScreen.SetActive (true);
				Singleton<Game_Controller>.Instance.selected_Level++;
                SceneManager.LoadScene(Application.loadedLevelName);

                break;

            case "Skip":
                
                if (Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic != null)
                {
                    Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic.SetActive(true);
                }
                ref_skip.SetActive(false);
                Singleton<Game_Controller>.Instance.ref_Scene_Controller.start_Game();

                break;

            case "Skip_Intro":

                // The intro objects are hidden at once, and the gameplay panels appear 0.1 s later
                // through enable_Player.
                Invoke("enable_Player", 0.1f);
                foreach (GameObject obj in ref_objects_fake_Intro)
                {
                    obj.SetActive(false);
                }
                break;
        }

    }



    void enable_Player()
    {
        foreach (GameObject obj in ref_GamePlay_panels)
        {
            obj.SetActive(true);
        }
    }

	/// <summary>
	/// Turns the player, the weapons and the main camera on or off together.
	/// </summary>
	public void set_obj_status(bool status)
	{
		ref_fpsPlayer.SetActive (status);
		ref_fpsWeapons.SetActive (status);
		ref_mainCam.enabled = status;
	}



    public void set_Ammos_Status(int bullet_Left, int total_Ammos)
    {
        // Example: 12 bullets left with 60 in total shows "12/60".
        ref_ammos_Info.text = bullet_Left + "/" + total_Ammos;
    }

    public void damage_HealthBAR(float damge)
    {
		
		if (ref_painObj != null) 
		{
			ref_painObj.SetActive (true);
		}
        // Damage is in percent of the full bar. Example: at full health, 35 damage leaves 0.65 and
        // the bar turns yellow, and another 30 leaves 0.35 and it turns red. A fill of exactly 0.4
        // or 0.7 keeps its current color.
        ref_HealthBar.fillAmount -= damge / 100.0f;
        if(ref_damgaeFader)
            ref_damgaeFader.SetActive(true);
        
        if (ref_HealthBar.fillAmount > 0.4f && ref_HealthBar.fillAmount < 0.7f)
        {
            ref_HealthBar.color = Color.yellow;
        }
        if (ref_HealthBar.fillAmount < 0.4f)
        {
			ref_HealthBar.color = Color.red;
        }
        // Hits that arrive after the match has failed call GameFailed again, but it returns early.
        if (ref_HealthBar.fillAmount <= 0.0f)
        {
            GameFailed();
        }


    }

    public void reset_HealthBAR()
    {
        ref_HealthBar.fillAmount = 1.0f;

        ref_HealthBar.color = Color.green;

    }

	void update_Health(){
		
	}

	public void consume_Health()
	{
		// The medkit count is read from PlayerPrefs and is 1 when the key is absent. Each use
		// fully refills health and stores the count minus one. A count of zero or less does
		// nothing.
		int Madikits = PlayerPrefs.GetInt ("Madikit", 1);


		if (Madikits > 0) {
			reset_HealthBAR ();
			PlayerPrefs.SetInt ("Madikit", (Madikits - 1));
			// Adds 15 to oxygen_Value one second later.
			Invoke ("AddingTimeEffect", 1.0f);
			update_Health ();






		}  else if (Madikits <= 0) {
				
		}


	}


	void AddingTimeEffect()
	{
		oxygen_Value += 15;
	}
	/// <summary>
	/// firePressed and fireReleased mark the hold and release of the fire button, and Update polls
	/// canFire every frame.
	/// </summary>
	public void firePressed(){
		
		canFire = true;
		
	}
	public void fireReleased(){
		
		canFire = false;
		
	}

	public void weaponChange(){
        ref_crossHair.enabled = true;
        // The change button stays disabled for 2 s and is turned back on by
        // VisibleChangeModeButton.
        ChangeModeButton.GetComponent<Button>().interactable = false;
        weaponIndex++;
        Debug.Log("sam gee" + weaponIndex);
        Invoke("VisibleChangeModeButton", 2f);
    }
    
    void VisibleChangeModeButton()
    {
        ChangeModeButton.GetComponent<Button>().interactable = true;
    }
    
	/// <summary>
	/// Toggles the crosshair. weaponChange always turns it back on.
	/// </summary>
	public void zoom(){
		
		if(ref_crossHair.enabled){
			ref_crossHair.enabled =false;
			
		}	else 
		{
			ref_crossHair.enabled= true;	
		}
		
		
	}

    /// <summary>
    /// can_Jump is true for only 0.1 s, as a short pulse for whatever reads it, and further jumps
    /// are ignored for 1 s.
    /// </summary>
    public void jump()
    {

        if (!can_Click)
            return;

       can_Jump = true;
        can_Click = false;
        Invoke("jump_back",0.1f);
        Invoke("reset_jumpTime", 1.0f);
    }

    public void jump_back()
    {
        can_Jump = false;
    }

    void reset_jumpTime()
    {
        can_Click = true;
    }

	public void FireG(){
		
		last_Fire_Time = Time.time;
		
	}
	
	public void restrat(){
		Application.LoadLevel (Application.loadedLevel);
	}

   

    /// <summary>
    /// Shows or hides every object in ref_basicUI.
    /// </summary>
    void set_UIStatus(bool UI_Status)
    {
        foreach (GameObject ui in ref_basicUI)
        {
            ui.SetActive(UI_Status);
        }
    }
}
