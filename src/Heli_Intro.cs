/*
 * Types the story text one character every 0.08 s into a second text, copying it from a source
 * text at start; play_player_Anim detaches the player root, enables its position tween, plays its
 * run animation and hides both texts.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Heli_Intro : MonoBehaviour
{
    public GameObject ref_player_Root;
    public Animation ref_player_Anim;

    public Text ref_copyFrom_txt;
    public Text ref_Typer_txt;

    public string story;

    private void Start()
    {
        this.story = this.ref_copyFrom_txt.text;
        base.StartCoroutine("PlayText");
    }

    public void play_player_Anim()
    {
        // With no parent, later movement of the former parent no longer carries the player.
        this.ref_player_Root.transform.parent = null;
        this.ref_player_Root.GetComponent<TweenPosition>().enabled = true;
        this.ref_player_Anim.Play("run");
        this.disable_text_UI();
    }

    public void disable_text_UI()
    {
        this.ref_copyFrom_txt.enabled = false;
        this.ref_Typer_txt.enabled = false;
    }

    private IEnumerator PlayText()
    {
        foreach (char c in this.story)
        {
            this.ref_Typer_txt.text += c;
            // A 50-character story takes 4 s to type out.
            yield return new WaitForSeconds(0.08f);
        }
        yield break;
    }

    private void Update()
    {
    }
}
