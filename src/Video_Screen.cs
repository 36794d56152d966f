/*
 * Reward dialog that grants 100 gold through Store_Inventroy each time it is enabled and shows the
 * success text. BACK closes it and reactivates "Fake_World".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Video_Screen : MonoBehaviour
{
    public GameObject Congrats_Text;
    public GameObject Failed_Text;
    private void OnEnable()
    {
        Congrats_Text.SetActive(true);
        Failed_Text.SetActive(false);
        // The reward is tied to activation, so each SetActive(true) adds another 100.
        Singleton<Game_Controller>.Instance.ref_Store_Inventory.Set_Total_Gold(100);
    }
    // Use this for initialization
    void Start()
    {

    }
    #region neccessory Mehtods
    public void ButtonClicked(string name)
    {

        StartCoroutine(butttonClick(name));
    }

    #endregion
    IEnumerator butttonClick(string name)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);

        switch (name)
        {
            case "BACK":
                GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(true);
                gameObject.SetActive(false);
                break;

        }

    }



}
