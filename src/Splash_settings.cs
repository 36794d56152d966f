/*
 * Splash screen that plays a clip once, then grows an image's fill by 0.006 each frame and loads
 * the main menu scene once the fill reaches 1, which takes about 167 frames.
 */
using UnityEngine;

public class Splash_settings : MonoBehaviour
{
    public AudioClip ref_audio;
    public UnityEngine.UI.Image ref_inmg;
   
    public UnityEngine.AudioSource ref_source;

    void Start()
    {
        ref_source.PlayOneShot(ref_audio);

    }

    // Update is called once per frame
    void Update()
    {
        if (ref_inmg.fillAmount >= 1.0f)
        {
            Application.LoadLevel("Main_MenuS");
        }
        else
        {
            ref_inmg.fillAmount += 0.006f;
        }
    }
}
