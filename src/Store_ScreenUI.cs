/*
 * Store screen with one tab button and one panel per category. OnEnable registers it with
 * Game_Controller, hides the loading and result dialogs and opens tab 1. Tab clicks swap the
 * visible panel. Item clicks pass the current tab, as the category index, and the item index to
 * Store_Inventroy.ItemClicked, which answers through popUP_Status. The Cancel, Store and Video
 * buttons close the result dialog, jump to the IAP screen or open the video dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Store_ScreenUI : MonoBehaviour
{
    public GameObject[] ref_Btns;
    public GameObject[] ref_Pannles;
    public GameObject Video_Dialouge;
    public GameObject congrats_Dialouge_Btns;
    public GameObject not_Enough_Cash_Dialouge_Btns;
    public GameObject videoBtn;
    public GameObject IsPurchaseSuccessDialouge;
    int currentpannel;
    int previouspannel;

    public GameObject Continue_Btn;
    public GameObject LoadingScreen;
    private void OnEnable()
    {
        LoadingScreen.SetActive(false);
        congrats_Dialouge_Btns.SetActive(false);
        not_Enough_Cash_Dialouge_Btns.SetActive(false);
        Singleton<Game_Controller>.Instance.ref_Store_ScreenUI = this;
        // Each enable resets tabs 0 and 1 and opens tab 1, so both arrays need at least two
        // entries.
        currentpannel = 1;
        previouspannel = 0;
        ref_Btns[previouspannel].gameObject.GetComponent<Button>().interactable = true;
        ref_Btns[currentpannel].gameObject.GetComponent<Button>().interactable = false;
        ref_Pannles[previouspannel].SetActive(false);
        ref_Pannles[currentpannel].SetActive(true);
        
    }
    // Use this for initialization
    void Start()
    {
        videoBtn.SetActive(false);
        
    }

    #region neccessory Mehtods
    public void ButtonClicked(int ItemIndex)
    {

        StartCoroutine(butttonClick(ItemIndex));
    }
    public void SubItemClicked(int Index)
    {

        StartCoroutine(SubItemClick(Index));
    }

    public void BasicButtonClicked(string name)
    {
        StartCoroutine(BaiscButtonClick(name));
    }
    #endregion

    IEnumerator SubItemClick(int ChildIndex)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);
        // Tab 1 leads to the one-time weapon purchase; other tabs lead to the repeatable counter
        // purchase.
        Singleton<Game_Controller>.Instance.ref_Store_Inventory.ItemClicked(currentpannel, ChildIndex);
        Debug.Log("the child index is equal to = "+ChildIndex);
    }
    IEnumerator butttonClick(int ParentIndex)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);
        // Clicking the open tab sets both indexes to the same value, and the later call leaves it
        // selected and shown.
        previouspannel = currentpannel;
        currentpannel = ParentIndex;

        ref_Btns[previouspannel].gameObject.GetComponent<Button>().interactable = true;
        ref_Btns[currentpannel].gameObject.GetComponent<Button>().interactable = false;

        ref_Pannles[previouspannel].SetActive(false);
        ref_Pannles[currentpannel].SetActive(true);
    }
    
  /// <summary>
  /// status only shows or hides the dialog; the button set comes from Constants.isValidPurchase
  /// left by the last purchase. Constants.isDialougeScreen makes TopBarUI ignore its buttons while
  /// the dialog is open.
  /// </summary>
  public void popUP_Status(bool status)
    {
        if (Constants.isValidPurchase)
        {
            congrats_Dialouge_Btns.SetActive(true);
            not_Enough_Cash_Dialouge_Btns.SetActive(false);

        }
        else
        {
            not_Enough_Cash_Dialouge_Btns.SetActive(true);
            congrats_Dialouge_Btns.SetActive(false);
            

        }
        IsPurchaseSuccessDialouge.SetActive(status);
        Constants.isDialougeScreen = status;
    }
    IEnumerator BaiscButtonClick(string name)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);
        switch (name)
        {
            case "Cancel":
                 popUP_Status(false);
                // The Store_Selection_Handler must be on this same GameObject; its basic view is
                // restored only when isweaponactive is set.
                if (gameObject.GetComponent<Store_Selection_Handler>().isweaponactive)
                {
                    gameObject.GetComponent<Store_Selection_Handler>().Basic_Store_Settings();
                }
                
            break;

            case "Store":
                popUP_Status(false);
                Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen((int)UIScreenSpot.IAP);
                break;
            case "Video":
                Video_Dialouge.SetActive(true);
                break;
        }
    }
    void ChangePannel(int Index)
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void continueBtn()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        // The overlay stays up until the next OnEnable hides it.
        LoadingScreen.SetActive(true);
        AdsManager.instance.ShowInterstitial();
    }

}
