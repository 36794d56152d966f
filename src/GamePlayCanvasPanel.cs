/*
 * Drives the gameplay overlay panels, stopping background music on Awake and registering on
 * Game_Controller on Start. Completion plays a voice-over after 2 s and shows status panel 1 at 7
 * s, and failure shows panel 2 after 0.24 s; Invoke runs these on scaled time. Buttons pass a name
 * to ButtonClicked, which plays the click sound and then pauses, resumes, shows loading or reloads
 * the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class GamePlayCanvasPanel : MonoBehaviour {


	static Dictionary<string, int> hv;
	public GameObject ref_LoadingScreen;

	/// <summary>
	/// Index 0 is the pause panel, 1 is completion and 2 is failure.
	/// </summary>
	public GameObject[] ref_gameStatusPanel;
	// Use this for initialization
	void Awake () {
		if(Singleton<Game_Controller>.Instance.ref_soundController != null)
		{
		Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.Stop();
		}
	}
	void Start () {
		Singleton<Game_Controller>.Instance.ref_GamePlayCanvas = this;
		
		
		
		
		

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void StartGame()
	{

	
	
	}
	
	
	void GameCompleteVoiceOver()
	{
		Singleton<Game_Controller>.Instance.ref_soundController.playGameComplete();
		
		
		}
	
	
	public void GameCompleted(){
		
		Invoke("GameCompleteVoiceOver",2f);
		
		Invoke("GameComplete",7f);
	}
	
	
	
	public void GameFailed(){
	
	Invoke("GameFail",0.24f);
	
	
	}

	void GameComplete()
	{
		ref_gameStatusPanel[1].SetActive(true);
		
		}

	void GameFail()
	{
		
		ref_gameStatusPanel[2].SetActive(true);
		}



	public void ResetTime()
	{
		Time.timeScale =1;
		}
		
	public void ButtonClicked(string name)
	{
	
		StartCoroutine(butttonClick(name));
	
	}
	
	IEnumerator butttonClick(string btn_name)
	{
	
		
		if(Singleton<Game_Controller>.Instance.ref_soundController != null)
		{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		
		}
		// Short wait lets the click sound start before the action; real time, so it ends while paused.
		yield return new WaitForSecondsRealtime(0.1f);
		
		switch(btn_name)
		{
			case "Pause":
			// Freezing scaled time also holds pending Invoke timers until Resume or ResetTime sets
			// the scale back to 1.
			Time.timeScale = 0;
			ref_gameStatusPanel[0].SetActive(true);
			break;
			
			case "Resume":
			Time.timeScale = 1;
			ref_gameStatusPanel[0].SetActive(false);
			break;
			
			
			case "Home":
				ref_LoadingScreen.SetActive(true);
			break;
			
			case "Restart":
			SceneManager.LoadScene(Application.loadedLevelName);
			break;
			
			case "Next":
			break;
			
		
			}
		
	
	
	
	}
	}
