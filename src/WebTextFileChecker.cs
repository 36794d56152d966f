/*
 * Fetches a promotion for another game from a web host: it checks connectivity, reads how many
 * games are listed, picks one at random, then downloads that game's link text and image. Start
 * launches the connectivity check and the count download together, waits a second, then fetches
 * the link. When the connectivity check succeeds it starts CallFinal, which shows the image on img
 * and notifies target. selected_game is written by Check_GameCount and read by Check and
 * CallFinal, so those reads use whatever value it holds at that moment.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class WebTextFileChecker : MonoBehaviour {

    [HideInInspector]
    public string url = "http://www.promo-host.example/gamelinks/gameimage.jpg";

    int total_games_Links;
    int selected_game;
    public Image img;
    public GameObject target;

    public void Awake()
    {
    }

    /// <summary>
    /// Any successful download counts as being online; only a download error stops CallFinal from
    /// starting.
    /// </summary>
    IEnumerator checkInternetConnection()
    {
        WWW www = new WWW("http://google.com");

        // Wait until download is done
        yield return www;

        // print any error message to console window 
        if (www.error != null)
        {
            Debug.Log("off cydavo");
        }
        else
        {
            Debug.Log("ok Net cydavo");

            StartCoroutine("CallFinal");
        }
    }

    IEnumerator CallFinal()
    {

        WWW www = new WWW(get_gameImage_Url(selected_game));
        yield return www;

        if (www.error == null)
        {
            img.sprite
                        = Sprite.Create(
                                      www.texture,
                                      new Rect(0, 0, www.texture.width, www.texture.height),
                                      new Vector2(0, 0)
                                  );
            
            // DontRequireReceiver keeps this silent if target has no ref_OpenPoPUP method.
            target.SendMessage("ref_OpenPoPUP", SendMessageOptions.DontRequireReceiver);

        }
        else
        {
            Debug.Log("PLEASE ADD IMAGE TO SERVER");
        }
    }

    IEnumerator Start()
    {
        
        StartCoroutine("checkInternetConnection");
        StartCoroutine(Check_GameCount());

        yield return new WaitForSeconds(1f);

        
        StartCoroutine(Check());

        yield return new WaitForSeconds(1f);

       

    }

    string callLink;

    public void GoToLink(string str)
    {

        callLink = str;
        Debug.Log("Ok hai");

        
    }

    public void OpenRealLink() {

        Application.OpenURL("https://play.google.com/store/apps/developer?id=JaldeRen");

    }

    public string get_gameImage_Url(int lucky_game)
    {
        // With lucky_game 3, the path ends in game3/gameimage.jpg; get_gameLink_Url builds the
        // matching gameurl.txt path.
        return "http://www.promo-host.example//gamelinks/game" + lucky_game + "/gameimage.jpg";

    }

    public string get_gameLink_Url(int lucky_game)
    {
        return "http://www.promo-host.example//gamelinks/game" + lucky_game + "/gameurl.txt";

    }


    IEnumerator Check_GameCount()
    {
        WWW w = new WWW("http://www.promo-host.example/gamelinks/gamecount.txt");
        yield return w; //Wait for download
        if (w.error != null)
        {
            Debug.Log("Error .. Weldenia" + w.error);
        }
        else
        {  // Otherwise, we have a string to use
            // The text must parse as an integer; otherwise int.Parse throws, which ends this
            // coroutine.
            total_games_Links = int.Parse(w.text);
                
            Debug.Log("Found Game Count weldenia ... ==>" + w.text + "<==");
            Debug.Log("weldenia Total Available Games " + total_games_Links);

            // The integer overload of Random.Range excludes its upper bound, so a count of 5 gives
            // a value from 1 to 5.
            selected_game = Random.Range(1, total_games_Links + 1);

            Debug.Log("weldenia Selected Games " + selected_game);
        }
    }

    IEnumerator Check()
    {
        WWW w = new WWW(get_gameLink_Url(selected_game));
        yield return w; //Wait for download
        if (w.error != null)
        {
            Debug.Log("Error .. " + w.error);
        }
        else
        {  // Otherwise, we have a string to use
            Debug.Log("Found ... ==>" + w.text + "<==");
            callLink = w.text;
            GoToLink(callLink);
        }
    }

}
