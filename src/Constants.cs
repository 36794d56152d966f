/*
 * Stores player settings in PlayerPrefs: rotation sensitivity (default 0.5) and sound and music
 * values, where the getters return true for a stored 0, also the default. The first instance
 * registers itself on Game_Controller and survives scene loads, and later copies destroy
 * themselves. Setting music starts or stops background music, and setting sound plays the button
 * sound.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

	private static Constants _instance;

	public static bool isDialougeScreen;

	public static bool isValidPurchase;

	void Awake()
	{
		if (!_instance)
		{
			_instance = this;
			Singleton<Game_Controller>.Instance.ref_Constants = _instance;
			DontDestroyOnLoad(this.gameObject);
			
			
			
			
		}
		else
		{
			Destroy(this.gameObject);
		}

	}



	// Use this for initialization
	void Start () {
	
	}



	public void _Set_Sensitivity_Bar(float value)
	{

		PlayerPrefs.SetFloat("Rotation_Sensitivity", value);
	}
	public float _Get_Sensitivity_Bar()
	{
		return  PlayerPrefs.GetFloat("Rotation_Sensitivity", 0.5f);
	}



	public void _Set_Sound_Status(int soundValue)
	{

		// Values above 1 are clamped to 1. Negatives are stored as given and read back as false.
		if(soundValue > 1 )
		{
			soundValue = 1;
		}


		PlayerPrefs.SetInt("SoundValue", soundValue);

		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		
	}
	
	public bool _Get_Sound_Status()
	{
		return (PlayerPrefs.GetInt("SoundValue", 0) == 0) ? true : false;
	}


	public void _Set_Music_Status(int musicValue)
	{



		if(musicValue > 1 )
		{
			musicValue = 1;
		}

		PlayerPrefs.SetInt("MusicValue", musicValue);

		if(musicValue == 0)
		{


			Singleton<Game_Controller>.Instance.ref_soundController.Play_backGroundMusic();
		
		}else
		{

			Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.Stop();
		}

		
	}

	
	public bool _Get_Music_Status()
	{
		return (PlayerPrefs.GetInt("MusicValue", 0) == 0) ? true : false;
	}


}
