/*
 * Weapon shop that tracks ownership as one stored id. A click looks up the weapon's price and
 * Weapon_Id. If gold suffices and the id is above the stored one, it deducts the gold, stores the
 * id under "WeaponsId" and shows a success dialog; otherwise it shows the not-enough-cash text.
 * BasicButtonClicked only plays the click sound after the usual delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Weapons_Screen : MonoBehaviour
{
    [System.Serializable]
    public class Weapons_Meta
    {
        public string Weapon_Name;
        public int Weapon_Id;
        public int Weapon_Price;
        public Sprite EquiptSprite;

    }
    public Weapons_Meta[] ref_Weapons_Meta;
    public GameObject IsPurchaseSuccesDialouge;
    public Text DialougeHeadingText;
    public Text DialougeDescriptionText;
    #region NeccessoryMethods
    public void BasicButtonClicked(int gunClick)
    {
        StartCoroutine(BasicButtonClick(gunClick));

    }
    IEnumerator BasicButtonClick(int gunClick)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);


    }

    public void ButtonClicked(int gunClick)
    {
        StartCoroutine(butttonClick(gunClick));

    }
    IEnumerator butttonClick(int gunClick)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);
        int w_price = ref_Weapons_Meta[gunClick].Weapon_Price;
        int key = ref_Weapons_Meta[gunClick].Weapon_Id;
        bool validPurchase = Singleton<Game_Controller>.Instance.ref_Store_Inventory.isValidPurchase(w_price);
        // Only the highest id is kept. With 3 stored, id 2 is refused even with enough gold, while
        // id 5 is bought and replaces 3. Every refusal shows the same not-enough-cash message.
        if (validPurchase && Get_Weapons() < key)
        {
            Singleton<Game_Controller>.Instance.ref_Store_Inventory.Consume_Total_Gold(w_price);
            Set_Weapons(key);
            DialougeHeadingText.text = "Congrats";
            DialougeDescriptionText.text = "You Bought Successfully!";
            IsPurchaseSuccesDialouge.SetActive(true);
        }
        else
        {
            DialougeHeadingText.text = "Not Enough Cash";
            DialougeDescriptionText.text = "You Dont Have Enough Cash To Buy!";
            IsPurchaseSuccesDialouge.SetActive(true);
        }



    }


    #endregion


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Set_Weapons(int id)
    {
        // Overwrites rather than adds, so only the newest id is kept.
        PlayerPrefs.SetInt("WeaponsId", id);
    }
    public int Get_Weapons()
    {
        return PlayerPrefs.GetInt("WeaponsId", 0);
    }
}
