/*
 * Keeps the player's currency and store stock in PlayerPrefs and applies store purchases. Gold,
 * gems, armor and medkits live under fixed keys, and each weapon slot has a 0/1 flag under
 * "Weapon_Sub_Item" plus its index. Most setters end in UpdateUI, which raises
 * ActionHandler.Update_UI so listeners such as the top bar redraw. Start grants one medkit on
 * first run, registers with Game_Controller and marks the first two weapon slots owned.
 * ItemClicked, called from Store_ScreenUI, checks and deducts gold, records the item, sets
 * Constants.isValidPurchase and asks the store screen to show its result popup.
 */
using UnityEngine;
using UnityEngine.UI;


public class Store_Inventroy : MonoBehaviour
{

    private static Store_Inventroy _instance;
    public Text ref_Armor_Text;
    public Text ref_Madikit_Text;

    /// <summary>
    /// One store category. Index 1 of ref_Inventory_Types is treated as weapons everywhere. For
    /// other categories, _PlayerPrefesKey is the single counter that every item adds to.
    /// </summary>
    [System.Serializable]
    public class Inventory_Types
    {
        public string inventory_name;
        public string _PlayerPrefesKey;
        public Inventory_subTypes[] ref_Inventory_Sub_Types;
    }
    [System.Serializable]
    public class Inventory_subTypes
    {
        public string inventory_Sub_name;
        public Button ref_obj;
        public Text equipped_text;
        public Text ref_quantityText;
        public Text ref_priceText;
        public int price;
        public int quantity;

    }

    public Inventory_Types[] ref_Inventory_Types;

    int Parent_Index;


    [System.Serializable]
    public class ref_IAP_Meta
    {
        public string Product_Name;
        public int Product_Price;
        public int Product_Quantity;

    }
    public ref_IAP_Meta[] ref_IAP_Data;

    void Start()
    {
        // "First_Time" ensures the free starting medkit is granted only once per install.
        if (PlayerPrefs.GetInt("First_Time", 0) == 0)
        {
            Set_Madikit(1);
            PlayerPrefs.SetInt("First_Time", 1);
        }
        Singleton<Game_Controller>.Instance.ref_Store_Inventory = this;
        UpdateUI();
        // Slots 0 and 1 of the weapons category are marked owned on every start, both by index and
        // by name, so that category needs at least two entries.
        for (int i = 0; i < 2; i++)
        {
            Set_WeaponsList(i);
            string weaponName = ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].inventory_Sub_name;
            unlockWeapon(weaponName);

            UpdateGunStatus();
        }
    }
    private void OnEnable()
    {
        UpdateGunStatus();
    }
    public void Set_Total_Gold(int GoldValue)
    {
        // Zero or negative amounts add nothing, so this can only raise the total.
        if (GoldValue <= 0)
        {
            GoldValue = 0;
        }
        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold", 0) + GoldValue);
        UpdateUI();
    }
    public void Consume_Total_Gold(int GoldValue)
    {
        if (GoldValue <= 0)
        {
            GoldValue = 0;
        }
        // Nothing here stops the total going below zero; callers check isValidPurchase first. For
        // example, 300 gold minus a price of 250 stores 50.
        PlayerPrefs.SetInt("Gold", Get_Total_Gold() - GoldValue);
        UpdateUI();
        Debug.Log("updated gold value");
    }
    public int Get_Total_Gold()
    {
        return PlayerPrefs.GetInt("Gold", 0);
    }


    public void Set_Total_Gems(int GemsValue)
    {
        if (GemsValue <= 0)
        {
            GemsValue = 0;
        }
        PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems", 0) + GemsValue);
        UpdateUI();
    }
    public int Get_Total_Gems()
    {
        return PlayerPrefs.GetInt("Gems", 0);
    }
    void UpdateUI()
    {
        ActionHandler.Update_UI();
        ref_Madikit_Text.text = Get_Madikit().ToString();

    }
    public void Set_Inventory(string key, int quantity)
    {

        // quantity is added without a check.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + quantity);
        UpdateUI();
    }

    public bool isValidPurchase(int price)
    {
        // Gold equal to the price is enough: a price of 200 with 200 gold passes.
        return price <= Get_Total_Gold() ? true : false;
    }


    public void unlockWeapon(string unlockedWeaponString)
    {
        PlayerPrefs.SetInt(unlockedWeaponString, 1);
    }

    /// <summary>
    /// Owned weapons show their equipped text and a disabled button; unowned ones stay clickable.
    /// </summary>
    public void UpdateGunStatus()
    {
        for (int i = 0; i < ref_Inventory_Types[1].ref_Inventory_Sub_Types.Length; i++)
        {
            if (Get_Weapon_Status(i) == 1)
            {
                ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].ref_obj.GetComponent<Button>().interactable = false;
                ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].equipped_text.enabled = true;
            }
            else
            {
                ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].ref_obj.GetComponent<Button>().interactable = true;
                ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].equipped_text.enabled = false;
            }
        }
    }


    /**
     * Inventory calculations
     * 
     */

    public void ItemClicked(int Parent_Index, int Child_Index)
    {
        int price = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].price;
        int quantity = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].quantity;
        string key = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].inventory_Sub_name;
        string PlayerPrefesKey = ref_Inventory_Types[Parent_Index]._PlayerPrefesKey;
        // A weapon can be bought once. If it is already owned but gold suffices, neither branch
        // runs and no popup appears.
        if (Parent_Index == 1)
        {
            if (isValidPurchase(price) && !Is_Weapons_Already_Purchased(Child_Index))
            {
                Debug.Log("purchased successfully");
                Set_WeaponsList(Child_Index);
                Consume_Total_Gold(price);
                unlockWeapon(key);
                // popUP_Status reads this static flag to choose which result buttons to show, so
                // it must be set before that call.
                Constants.isValidPurchase = true;
                UpdateGunStatus();
                Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status(true);
            }
            else if (!isValidPurchase(price))
            {
                Debug.Log("purchased failed");
                Constants.isValidPurchase = false;
                Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status(true);
            }
        }
        // Other items can be bought again and again, each time adding quantity to the category
        // counter; two buys of a 3-pack add 6.
        if (Parent_Index != 1)
        {
            if (isValidPurchase(price))
            {
                Consume_Total_Gold(price);
                Set_Inventory(PlayerPrefesKey, quantity);
                Constants.isValidPurchase = true;
                Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status(true);
            }
            else
            {
                Constants.isValidPurchase = false;
                Singleton<Game_Controller>.Instance.ref_Store_ScreenUI.popUP_Status(true);
            }
        }
    }

    public void Set_Armor(int value)
    {
        if (value <= 0)
        {
            value = 0;
        }
        PlayerPrefs.SetInt("Armor", Get_Armor() + value);
        UpdateUI();
    }
    public int Get_Armor()
    {
        return PlayerPrefs.GetInt("Armor", 0);
    }
    public void Set_Madikit(int value)
    {
        if (value <= 0)
        {
            value = 0;
        }
        PlayerPrefs.SetInt("Madikit", Get_Madikit() + value);
        UpdateUI();
    }
    public int Get_Madikit()
    {
        return PlayerPrefs.GetInt("Madikit", 0);
    }
    public bool Consume_Madikit()
    {
        // Returns true only when at least one medkit is left after taking one. With 1 stored it
        // writes 0 and returns false, and with 0 stored it stays 0.
        int value = Get_Madikit() - 1;
        if (value > 0)
        {
            PlayerPrefs.SetInt("Madikit", value);
            return true;
        }
        value = 0;
        PlayerPrefs.SetInt("Madikit", value);

        return false;

    }
    /**
     * Weapons Calculations
     * 
     */

    public void Set_WeaponsList(int c_Index)
    {
        // Any non-zero value counts as owned in Is_Weapons_Already_Purchased.
        PlayerPrefs.SetInt("Weapon_Sub_Item" + c_Index, 1);
    }
    public bool Is_Weapons_Already_Purchased(int c_Index)
    {
        return Get_Weapon_Status(c_Index) == 0 ? false : true;
    }
    public int Get_Weapon_Status(int i)
    {
        return PlayerPrefs.GetInt("Weapon_Sub_Item" + i, 0);
    }
}
