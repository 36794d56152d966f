using UnityEngine;

public class LevelFailedPanel : MonoBehaviour {


	void onEnable()
	{


	}
	// Use this for initialization
	void Start () {

		if(Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic != null)
		{
		Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic.SetActive(false);
		}
		// Freezes gameplay while the failure panel is shown; the joystick is hidden first.
		Time.timeScale = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
