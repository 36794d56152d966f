/*
 * Runs one gameplay level. start_Game loads the chosen LevelMeta and starts the countdown, the
 * companion, enemy waves and random voice-overs. Enemies spawn one per second at points under the
 * level's spawn root. enemie_Died counts kills, starts the next wave when one is cleared and
 * completes the level at zero, while Update fails it when time runs out.
 */
using UnityEngine;
using System.Collections;

public class Scene_Controller : MonoBehaviour {

	

	[System.Serializable]
	public class Environment_details
	{
		public GameObject ref_env;
		public Material[] ref_TotalMaterials;

	}

	public GameObject ref_env1, ref_env2;


	public Sprite ref_deathSoldierSprite;
	public UnityEngine.UI.Image ref_fake_soldierImage;

	public GameObject ref_companion_Soldier;
	
	public UnityEngine.UI.Text ref_time;
	public GameObject ref_crossHair, ref_joystic,ref_player ,ref_player_LookAt;

	/// <summary>
	/// Boundaries 0 and 1 are enabled for variation 0, and 2 and 3 for the others.
	/// </summary>
	public GameObject[] ref_boundries;
	public GameObject[] ref_enemies_List ,ref_bloodSplashes;
	public GameObject ref_Player;
	public Transform[] ref_Player_Hit_Pts;
	private int hit_Index = 0;

	//ININIITALS
	public Environment_details[] ref_total_Environments;

	/// <summary>
	/// Weather 0 or 2 is picked at random for variation 0; the others get weather 1 on even rolls
	/// only.
	/// </summary>
	public GameObject[] ref_weathers;

	public PlayerWeapons ref_playerWeapon;
	public FPSPlayer ref_FPSPlayer;
	/// <summary>
	/// Indexed by the raw mission number, which starts at 1; mock mode always reads entry 1.
	/// </summary>
	public MissionMetas[] ref_modes;
	public bool isMock;
	public int currentLevel;
	LevelMeta ref_currentLevelMeta;

	///MEETA DATA

	public GameMode selectedMode;
	public GameType SelectedType;

	/// <summary>
	/// enmey_Pos_Index starts at 1 because GetComponentsInChildren puts the root's own Transform at
	/// index 0.
	/// </summary>
	int selected_env_Index, selected_env_Variation, default_Length , enmey_Pos_Index = 1 ,selected_enemyIndex;
	int enemeis_Counter = 0, waves_Counter = 0;
	int[] total_waves;

	/// <summary>
	/// Enemies still to kill in the whole level; total_Count keeps the starting total for the UI.
	/// </summary>
	int total_enemies;
	[HideInInspector]public int ref_totalEnemies;

	[HideInInspector] public bool is_GameComplete;
	[HideInInspector] public float ref_total_Time;

	private	bool is_GameEventComplete;
	[HideInInspector]
	public GameObject player_POS;
	[HideInInspector]
	public bool can_Start ;

	[HideInInspector] public int  total_Count;


	int rand_weather;

	public enum GameMode { None, Mode1, Mode2 }
	public enum GameType { None,MissionBase, Timebase }


	int enemy_Seq_Index;

	public int mock_level = 1;
	void Awake () {

	}
	
	// Use this for initialization
	void Start () {

		Singleton<Game_Controller>.Instance.ref_Scene_Controller = this;
	}


	

	
	// Update is called once per frame
	void Update () {
		player_POS = ref_player;                 ////  <<<<<<< IMPORTANT
		if(can_Start && !is_GameComplete)
		{
			// The countdown stops once the level is won, so running out of time can't fail it.
			ref_total_Time -= Time.deltaTime;
			if(ref_total_Time > 0)
			{
				// Shows whole seconds, truncated, so 4.7 remaining displays 4.
				ref_time.text = string.Empty+(int)ref_total_Time;
			
			}else{
			// Called once: failing stops the countdown.
			Singleton<Game_Controller>.Instance.ref_UIController.GameFailed();
			can_Start = false;
			
			}
		
		
		}
		
		
	}
	
	
	public void start_Game () {
		
		
		
		setLevel ();
		
			
		can_Start = true;
		
		
		// The companion appears after 2 s; the first wave uses default_Length, which setLevel has
		// just set.
		Invoke("enable_supporting_soldier",2f);
		
		
		StartCoroutine("generate_Enemies",default_Length);
		
		// Delay and interval are rolled once per call, and Random.Range with ints excludes the
		// maximum: the first voice-over comes after 5 to 8 s, then every 8 to 11 s.
		InvokeRepeating("play_randomVoice_Overs", Random.Range(5,9), Random.Range(8,12));
		
		
	}
	
	
	
	void play_randomVoice_Overs()
	{
		
		// No voice-overs after completion or while paused.
		if(is_GameEventComplete)
		{
			return;
			
		}
		
		if(Time.timeScale == 0)
		{
		return;
		
		}
		
		if(Singleton<Game_Controller>.Instance.ref_soundController != null)
		{
		Singleton<Game_Controller>.Instance.ref_soundController.playVoiceOvers();
		
		
		}
	}
	
	
	
	
	void  enable_supporting_soldier()
	{
	
		ref_companion_Soldier.SetActive(true);
	
	}



	void setLevel (){
		
		player_POS = ref_player;

        if(isMock)
        {
			
			// Mock mode only activates the level object and loads its time; waves and player
			// position are not loaded.
			ref_currentLevelMeta = ref_modes[1].ref_levelMetas[currentLevel];
			ref_currentLevelMeta.gameObject.SetActive(true);
			ref_total_Time =  ref_currentLevelMeta.ref_LevelTime;


		}else{
			
				Debug.Log("SELECTED LEVEL IS "+Singleton<Game_Controller>.Instance.selected_Level);
			
				// selected_Level is 1-based, so level 1 reads element 0 of the mission's list.
				ref_currentLevelMeta = ref_modes[Singleton<Game_Controller>.Instance.selected_Mission].ref_levelMetas[Singleton<Game_Controller>.Instance.selected_Level -1];
			
			ref_currentLevelMeta.ref_World.SetActive(true);
			
				ref_total_Time =  ref_currentLevelMeta.ref_LevelTime;
				total_waves = ref_currentLevelMeta.ref_desire_Level.ref_total_Waves;
				selected_enemyIndex = ref_currentLevelMeta.ref_selected_enemyIndex;
				selected_env_Index = ref_currentLevelMeta.ref_selected_environment_Index;
				selected_env_Variation = ref_currentLevelMeta.ref_Variation_environment_Index;
				ref_player.transform.position = ref_currentLevelMeta.ref_PlayerPOS.position;
				set_environment(selected_env_Index, selected_env_Variation);
				default_Length = total_waves[0];
				// The level's total over all waves.
				total_enemies = 0;
				foreach (int wave in total_waves) total_enemies += wave;
				total_Count = total_enemies;
				// After 0.4 s the UI gets the total with zero killed.
				Invoke("_setEnemyCounter",0.4f);
				
			
						

                                        }

	}
	void _setEnemyCounter()
	{
		
		if(Singleton<Game_Controls>.Instance.ref_UI_Controller != null)
		{
			
			Singleton<Game_Controls>.Instance.ref_UI_Controller.get_remaimaningEnemies(total_Count,0);
		}
		
	}

	void set_environment (int env_Index , int variation_index){
		
		// Random.Range(0, 10) gives 0 to 9, so even values come up half the time.
		rand_weather = Random.Range(0 , 10);
		
				
		ref_total_Environments[env_Index].ref_env.GetComponent<MeshRenderer>().material = ref_total_Environments[env_Index].ref_TotalMaterials[variation_index];
		
		if(variation_index == 0)
		{
			
			if(rand_weather % 2 == 0)
			{
			
			ref_weathers[0].SetActive(true);
			}else{
			ref_weathers[2].SetActive(true);
			
			
			}
			
			
			ref_boundries[0].SetActive(true); ref_boundries[1].SetActive(true);
			
		}else if(variation_index == 1  || variation_index == 2 || variation_index == 3)
		{
			ref_boundries[2].SetActive(true); ref_boundries[3].SetActive(true);				
					if(rand_weather % 2 == 0)
						{
						
						ref_weathers[1].SetActive(true);
						}
			
			
		}
		
		
		
		
		
		
		
	}



	IEnumerator generate_Enemies(int length){

		


		for (int i = 0; i < length ; i++) {

			yield return new WaitForSeconds(1f);

			// Spawn points are re-read for each spawn and the index persists across waves,
			// wrapping back to 1. With 3 points (length 4), spawns go to 1, 2, 3, 1.
			Transform[] ref_objects =	ref_currentLevelMeta.ref_desire_Level.ref_POS_Root.transform.GetComponentsInChildren<Transform>();
			Debug.Log("ref_objects length is  "+ref_objects.Length);
			Instantiate( ref_enemies_List[0] , ref_objects[enmey_Pos_Index].position , Quaternion.identity);

			enmey_Pos_Index ++;

			if(enmey_Pos_Index >= ref_objects.Length)
			{
				enmey_Pos_Index = 1;
			}


		}


	}




	public Transform get_Player_hit_PT(){

		
		
		// Hands out hit points in turn, so with 3 points calls return 0, 1, 2, 0.
		Transform ref_currentTransform = ref_Player_Hit_Pts[hit_Index]; hit_Index ++;
		if(hit_Index >= ref_Player_Hit_Pts.Length)
		{
			hit_Index = 0;
		}
		
		return ref_currentTransform;

		}

	public Transform get_Player_LookAT(){

	return ref_player_LookAt.transform;

	}


	public Transform get_fakeSoldier_LookAT(){
// Falls back to the player look-at target when no companion is assigned.
if(ref_companion_Soldier != null)
{		
		return ref_companion_Soldier.transform;
		}else{
		return 		ref_player_LookAt.transform;
		}
	}



	 public GameObject get_bloodSplash(){

		return  ref_bloodSplashes[Random.Range(0,ref_bloodSplashes.Length)];

		}



	public void enemie_Died(){ 
		
		enemeis_Counter ++;
		total_enemies--;
		
		
		if(Singleton<Game_Controls>.Instance.ref_UI_Controller != null)
		{
			
			// Reports the total and the number killed so far; 8 total with 3 left reports 5.
			Singleton<Game_Controls>.Instance.ref_UI_Controller.get_remaimaningEnemies(total_Count,total_Count - total_enemies);
		}
		
		// When the current wave's kills reach its size and enemies remain, the next wave's size is
		// read and spawned. E.g. waves {3, 5}: the third kill leaves 5, so wave index 1 spawns 5.
		if( enemeis_Counter == default_Length && total_enemies > 0 && waves_Counter <  total_waves.Length)
		{
		enemeis_Counter = 0; waves_Counter ++;
		Debug.Log("JANAB generate Wave NO"+waves_Counter);
		default_Length = total_waves[waves_Counter];
		Debug.Log("Enemeis to generate"+default_Length);
		StartCoroutine("generate_Enemies",default_Length);
		
		}
		
		
		
		
		// total_enemies starts as the level's total, so it reaches zero when the last wave is
		// cleared.
		if(total_enemies <=0)
		{
		
		// Setting is_GameComplete at once stops the countdown; the UI is told 3 s later.
		is_GameComplete = true; Invoke("Game_Complete",3f);
		}	
		

	}
	
	
	public void Game_Complete()
	{
		
		
	
		
		// Also stops the repeating voice-overs, which check this flag.
		is_GameEventComplete = true;
		if(Singleton<Game_Controller>.Instance.ref_UIController != null)
		{
		
		Singleton<Game_Controller>.Instance.ref_UIController.GameCompleted();
		}
		
	}
	
	
}
