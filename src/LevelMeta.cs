/*
 * Holds per-level data set in the Inspector: enemy, environment and variation enums, player spawn
 * point, world object, time limit, and wave sizes with a root of spawn points. On Awake it
 * converts the three enums to indexes, which Scene_Controller reads when it sets up a level.
 */
using UnityEngine;

public class LevelMeta : MonoBehaviour {

	[System.Serializable]
	public class Level_Details{
	
		/// <summary>
		/// Enemy count for each wave, in order; Scene_Controller sums these for the level total.
		/// </summary>
		public int[] ref_total_Waves;
		[Tooltip("Note: Root Position length must be greater or equal to Max wave length")]public Transform ref_POS_Root;
		
		}


	[System.Serializable]
	public class Wave_List{
	
		public Enemy_MetaDetails[] ref_enemies_perWave;
	
		}

	[System.Serializable]
	public class Enemy_MetaDetails{
	
	public Transform ref_StartingPOS;
	
	
	}


	[System.Serializable]
	public class Enemies_List{
	
		public Enemy_Meta ref_desire_enemy_Meta;
	
	}

	[System.Serializable]
	public class Enemy_Meta{
	
		public Transform ref_StartingPOS; 
		public Transform ref_Petroling_POS_Root, ref_Hiding_POS_Root, ref_Fake_Targets_POS_Root;
		
		
		
	}

	//// Meta Data

	
	public enum enemyType{
	
		/// <summary>
		/// none and simple_fish leave ref_selected_enemyIndex unchanged.
		/// </summary>
		none, shark, orga, dolphin, turtle, whale, simple_fish
	
		}
	
	
	public enum environment_Type{
	
		none, land, cave, base_land, industry
		
		}
		
		
	public enum environment_Variation{
	
			none, snowy, rain_withGreen, storm_Desert, wind_WithRockyArea
	}

	
	public Transform ref_PlayerPOS;
	

	
	public enemyType ref_SelectedEnemy;
	
	public environment_Type ref_Selected_Environment;
	
	public environment_Variation ref_Selected_Variation;
	
	public GameObject ref_World;
	
	public float ref_LevelTime;
	
	
	public Level_Details ref_desire_Level;
	
	/// <summary>
	/// Filled by Awake from the enums above; a none selection leaves the value as it was.
	/// </summary>
	[HideInInspector] public int ref_selected_enemyIndex;
	[HideInInspector] public int ref_selected_environment_Index;
	[HideInInspector] public int ref_Variation_environment_Index;
	




	/// <summary>
	/// Mapping happens only here, so changing the enums after Awake doesn't update the indexes.
	/// </summary>
	void Awake () {




		get_selectedEnmeyIndex ();
		get_selected_EnvironmentIndex ();
		get_selected_Variation_Env_Index ();




	}



	// Use this for initialization
	void Start () {

	}
	/// <summary>
	/// Maps the variation; none leaves the index at its previous value.
	/// </summary>
	void get_selected_Variation_Env_Index()
	{
	// Index is the enum position less one, so storm_Desert gives 2; Scene_Controller uses it to
	// pick a material and weather.
	if(ref_Selected_Variation.Equals(environment_Variation.snowy))
	 {
	 ref_Variation_environment_Index= 0;
	 }
	 else if(ref_Selected_Variation.Equals(environment_Variation.rain_withGreen))
	 {
	 ref_Variation_environment_Index= 1;
	 }
	  else if(ref_Selected_Variation.Equals(environment_Variation.storm_Desert))
	 {
	 ref_Variation_environment_Index= 2;
	 }
	 else if(ref_Selected_Variation.Equals(environment_Variation.wind_WithRockyArea))
	 {
	 ref_Variation_environment_Index= 3;
	 }
	
	}
	
	/// <summary>
	/// Maps the environment type; none leaves the index unchanged.
	/// </summary>
	void get_selected_EnvironmentIndex()
	{
	// Same rule as the variation: cave gives 1.
	if(ref_Selected_Environment.Equals(environment_Type.land))
	{
	ref_selected_environment_Index= 0;
	}
	else if(ref_Selected_Environment.Equals(environment_Type.cave))
	{
	ref_selected_environment_Index= 1;
	}else if(ref_Selected_Environment.Equals(environment_Type.base_land))
	{
	ref_selected_environment_Index= 2;
	}
	else if(ref_Selected_Environment.Equals(environment_Type.industry))
	{
	ref_selected_environment_Index= 3;
	}
	
	
	}
	
	/// <summary>
	/// Maps shark 0, orga 1, dolphin 2, whale 3, turtle 4; whale and turtle are swapped relative to
	/// the enum order, so 3 means whale.
	/// </summary>
	void get_selectedEnmeyIndex(){
	if(ref_SelectedEnemy.Equals(enemyType.shark))
	{
	ref_selected_enemyIndex= 0;
	}
	else if(ref_SelectedEnemy.Equals(enemyType.orga))
	{
	ref_selected_enemyIndex= 1;
	}
	else if(ref_SelectedEnemy.Equals(enemyType.dolphin))
	{
	ref_selected_enemyIndex= 2;
	}
	else if(ref_SelectedEnemy.Equals(enemyType.whale))
	{
	ref_selected_enemyIndex= 3;
	}
	else if(ref_SelectedEnemy.Equals(enemyType.turtle))
	{
	ref_selected_enemyIndex= 4;
	}
	
	}
	
	// Update is called once per frame
	void Update () {
		
	
	
	}
}
