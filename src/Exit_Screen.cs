/*
 * Drives the exit prompt. When enabled, it copies each promo entry's sprite into that entry's
 * Image. Promo buttons open a store page, and the YES and NO buttons either quit the application
 * or hide this panel and reactivate the fake world. Each button handler plays the shared click
 * sound and waits 0.1 seconds in a coroutine before acting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Exit_Screen : MonoBehaviour
{
    /// <summary>
    /// Inspector-filled row pairing a promo sprite with the Image that displays it.
    /// </summary>
    [System.Serializable]
    public class Ref_HotGames_Meta
    {
        public string item_Name;
        public int iD;
        public Sprite game_Sprite;
        public Image game_Image;
        public string game_Link;
    }
    public Ref_HotGames_Meta[] ref_Hot_Games;

    private void OnEnable()
    {
        Set_Images();

    }


    public void ButtonClicked(int Id)
    {
        StartCoroutine(butttonClick(Id));
    }

    IEnumerator butttonClick(int Id)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);
        string temp_Link = ref_Hot_Games[Id].game_Link;
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleGameStudio");

    }

    public void BaiscButton(string name)
    {
        StartCoroutine(basicbutttonClick(name));
    }

    IEnumerator basicbutttonClick(string name)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);
        switch (name)
        {
            case "YES":
                Application.Quit();
                break;

            case "NO":
                this.gameObject.SetActive(false);
                // GameObject.Find only returns active objects, so "Fake_World" must exist and be
                // active in the scene or this lookup yields null.
                GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(true);
                break;
            default:
                break;
        }
    }


    void Set_Images()
    {
        for (int a = 0; a < ref_Hot_Games.Length; a++)
        {
            ref_Hot_Games[a].game_Image.GetComponent<Image>().sprite = ref_Hot_Games[a].game_Sprite;
        }
    }


    void Start()
    {

    }

    void Update()
    {

    }

}
