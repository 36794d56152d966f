/*
 * Holds references that other components register on it, plus mission and level progress kept in
 * PlayerPrefs. Unlocked missions are stored under UnlockedMissions, and each mission's unlocked
 * level count under a key built from its number; both default to 1. unlockNextLevel works from
 * selected_Mission and selected_Level and raises either the mission count or that mission's level
 * count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Game_Controller : Singleton<Game_Controller>

{
	public WeaponsHandler ref_weaponsHandler;
	public UIController ref_UIController;
	public RotatingExample ref_RotatingExample;
	public Tutorial_Act ref_gameFailedVideo;
    public Scene_Controller ref_Scene_Controller;
	public Sound_Controller ref_soundController;
	public Constants ref_Constants;

	public UIScreens ref_UIScreens;
	public Mission_SelectionUI ref_Mission_SelectionUI;
	public Level_SelectionUI ref_Level_SelectionUI;
	public Store_Inventroy ref_Store_Inventory;
	public Store_ScreenUI ref_Store_ScreenUI;

	public MainMenuUI ref_MainMenuUI;
	public TopBarUI ref_TopBarUI;
   
   public UI_helpingHand ref_UIHelpingHand;
   public int selected_Mission = 1;
   public int selected_Level = 1;


   public int totalMissions;
   public int totalLevels;


   public UI_Theme ref_UI_Theme_Meta;
	public Language_Handler ref_Language_Handler;

	public UI_Controller ref_UI_Controller;

	public int active_Car_no;
	public int active_weapon_no;

	public GamePlayCanvasPanel ref_GamePlayCanvas;

	public int total_Guns = 5;
	public int default_gun  = 1;

	int getAailableMissions()
	{
		return PlayerPrefs.GetInt ("UnlockedMissions",1);
	}
	int getTotalMissions()
	{
		return totalMissions;
	}


	int getAvailableLevels()
	{
		// Clamped to totalLevels, so with 10 levels a stored 12 returns 10.
		int availableLevels = PlayerPrefs.GetInt ("Mission" + selected_Mission + "Levels",1);

		if (availableLevels >=  getTotalLevels ()) {

			availableLevels = getTotalLevels ();
		}
		return availableLevels;
	}

	int getTotalLevels()
	{
		return totalLevels;
	}

	void unlockNextMission()
	{
		int unlocked_Missions = PlayerPrefs.GetInt ("UnlockedMissions",1);
		
		// unlock next mission
		unlocked_Missions = unlocked_Missions + 1;
		
		// Capped at the length of the mission selection list, so with 4 entries a count of 4 stays
		// 4.
		if (unlocked_Missions >= Singleton<Game_Controller>.Instance.ref_Mission_SelectionUI.ref_total_missions.Length)
		{
			unlocked_Missions = Singleton<Game_Controller>.Instance.ref_Mission_SelectionUI.ref_total_missions.Length;
		}
		PlayerPrefs.SetInt ("UnlockedMissions",unlocked_Missions);
	}

	public void unlockMissionNO(int index)
	{
		PlayerPrefs.SetInt ("UnlockedMissions",index);
	}

	public void unlock_Level_Via_video()
	{
		int unlocked_Levels = PlayerPrefs.GetInt ("Mission" + selected_Mission + "Levels",1);
		
		// unlock next level
		unlocked_Levels = unlocked_Levels + 1;
		
		// Capped at a fixed 20 levels per mission.
		if (unlocked_Levels >= 20) {
			
			unlocked_Levels = 20;
		}
		PlayerPrefs.SetInt ("Mission" + selected_Mission + "Levels", unlocked_Levels);
	}
	public void unlockNextLevel()
	{
		Debug.Log (" SELECTED LEVEL IS " + selected_Level + "Total Level" + getAvailableLevels ());
		// Level 5 of the newest unlocked mission unlocks the next mission, if one remains,
		// whatever totalLevels is.
		if (selected_Level == 5 && selected_Mission == getAailableMissions () && selected_Mission < getTotalMissions ()) {

			unlockNextMission ();

	
		} else if (selected_Level == getAvailableLevels ()) {
			Debug.Log ("selected_Level" + selected_Level + "getTotalLevels" + getTotalLevels () + "selected_Mission" + selected_Mission + "avaialbe Missions" + getAailableMissions () + "selected_Mission" + selected_Mission + "Get Total MIssion" 	+ getTotalMissions ());
			// Reached only when the played level is the highest unlocked one. E.g. level 10 of 10
			// in mission 2 of 3, with 2 unlocked, sets UnlockedMissions to 3.
			if (selected_Level == getTotalLevels () && selected_Mission == getAailableMissions () && selected_Mission < getTotalMissions ()) {

				unlockNextMission ();

			
			} else if (selected_Level >= getTotalLevels ()) {

				// At or past the last level, the stored count is pinned to totalLevels.
				selected_Level = getTotalLevels ();

				PlayerPrefs.SetInt ("Mission" + selected_Mission + "Levels", selected_Level );





			} else {



				// Otherwise the following level unlocks, so finishing level 3 with 3 unlocked
				// stores 4.
				PlayerPrefs.SetInt ("Mission" + selected_Mission + "Levels", selected_Level + 1);







			}
		}
	}


    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
