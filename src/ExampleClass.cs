/*
 * Downloads the image at url when the object starts, wraps the whole texture in a sprite pivoted
 * at its bottom-left corner, shows it on img, then sends ref_OpenPoPUP to target.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ExampleClass : MonoBehaviour {

    public Image img;
    public GameObject target;

    public string url = "http://www.promo-host.example/gamelinks/zombies.jpg";
    IEnumerator Start()

    {

        WWW www = new WWW(url);

        yield return www;

        img.sprite
                    = Sprite.Create(
                                  www.texture,
                                  new Rect(0, 0, www.texture.width, www.texture.height),
                                  new Vector2(0, 0)
                              );

        Debug.Log("ok imageDone");

        // With default options, SendMessage logs an error if no component on target has a
        // ref_OpenPoPUP method.
        target.SendMessage("ref_OpenPoPUP");
    }

}
