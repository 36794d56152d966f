/*
 * Each enable shows the next sprite in a wrapping cycle, fades the image from full alpha to zero
 * over fade_duration, then deactivates the object, so the next enable advances the cycle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Image_Fader : MonoBehaviour
{
    public float fade_duration;
    public Sprite[] ref_imgs;

    private int sprite_Index;

    private void OnEnable()
    {
        base.GetComponent<Image>().sprite = this.ref_imgs[this.sprite_Index];
        this.sprite_Index++;
        // With three sprites the shown indices run 0, 1, 2, then wrap to 0.
        if (this.sprite_Index >= this.ref_imgs.Length)
        {
            this.sprite_Index = 0;
        }
        base.StartCoroutine("DamgeFade");
    }

    private IEnumerator DamgeFade()
    {
        // Each show starts at full alpha, since the last fade left it at 0.
        base.GetComponent<Image>().CrossFadeAlpha(1f, 0f, false);
        base.GetComponent<Image>().CrossFadeAlpha(0f, this.fade_duration, false);
        yield return new WaitForSeconds(this.fade_duration);
        base.gameObject.SetActive(false);
        yield break;
    }
}
