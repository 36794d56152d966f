/*
 * Loading screen that starts loading the next scene asynchronously two seconds after Start. It
 * then mirrors that load's progress on a fill bar and a percentage text. On the main UI screen, it
 * also picks a background sprite based on the saved language.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class loadingScene : MonoBehaviour {
    public GameObject ref_Loadig_Bar;
    public Text ref_Loadig_Bar_percentage;
    private AsyncOperation ref_Loading_Sync;
    private bool canLoad;
    public bool isGamePlay = false;
    public string next_Scene;
    public string[] ref_sceneList;
    public GameObject ref_Image;
    public enum SceneType {
        none = 0,
        home = 1,
        restart = 2,
        mainUI = 3
    }
    public SceneType ref_selectSceneType;
    public Image BG_Image;
    public Sprite[] Bg_Sprites;

    void Start() {
        int bg_Index = 0;
        Invoke("startnextScene", 2.0f);
        if (ref_selectSceneType.Equals(SceneType.mainUI)) {
            // An unset or unlisted language keeps index 0, the English background, and Bg_Sprites
            // needs at least seven entries to cover Arabic.
            switch (PlayerPrefs.GetString("setlanguage")) {
                case "English":
                bg_Index = 0;
                break;
                case "Chinese":
                bg_Index = 1;
                break;
                case "Dutch":
                bg_Index = 2;
                break;
                case "Japanese":
                bg_Index = 3;
                break;
                case "Portuguese":
                bg_Index = 4;
                break;
                case "French":
                bg_Index = 5;
                break;
                case "Arabic":
                bg_Index = 6;
                break;
                default:
                break;
            }
            BG_Image.sprite = Bg_Sprites[bg_Index];
        }
    }

    void startnextScene() {
        if (isGamePlay) {
            ref_Loading_Sync = SceneManager.LoadSceneAsync(next_Scene);
        }
        else {
            // selected_Mission is one-based: mission 1 loads ref_sceneList[0].
            ref_Loading_Sync = SceneManager.LoadSceneAsync(ref_sceneList[Singleton<Game_Controller>.Instance.selected_Mission - 1]);
        }
        // Set only after the operation exists, so Update never reads a null ref_Loading_Sync.
        canLoad = true;
    }
    void Update() {
        if (canLoad) {
            ref_Loadig_Bar.GetComponent<Image>().fillAmount = ref_Loading_Sync.progress;
            // Example: a progress of 0.9 shows as "90 %".
            ref_Loadig_Bar_percentage.text = "" + Mathf.Round(ref_Loading_Sync.progress * 100) + " %";
        }
    }
}
