using UnityEngine;
using UnityEngine.UI;

public class DamageSplash : MonoBehaviour
{
    public Image[] rf_imgs;

    private void OnEnable()
    {
        for (int i = 0; i < this.rf_imgs.Length; i++)
        {
            // Unscaled 3 s fade from full alpha toward 0.1, while the 2 s disable timer runs on
            // scaled time.
            this.rf_imgs[i].GetComponent<Image>().CrossFadeAlpha(1f, 0f, true);
            this.rf_imgs[i].GetComponent<Image>().CrossFadeAlpha(0.1f, 3f, true);
        }
        base.Invoke("DisableMe", 2f);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void DisableMe()
    {
        base.gameObject.SetActive(false);
    }
}
