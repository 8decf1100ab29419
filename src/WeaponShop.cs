using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Weapon shop UI: one item holder per entry in weaponlist, a detail panel for selectedWeapon, and
/// purchase state saved under PlayerPrefs keys "WEAPON_NO_" plus the list index.
/// </summary>
public class WeaponShop : MonoBehaviour
{
    //Weapon shop instance, set on start; it must be in level scene
    public static WeaponShop weaponshop;


    //Prefab all weapon items will be spawned and filled
    public GameObject itemHolderPrefab;

    //Grid to hold all the weapon items
    public Transform grid;

    //Selected weapon inside the weapon shop
    public Weapon selectedWeapon;

    //Main Titles of weapon
    public Text selectedWeaponMainTitle;

    //Icon of weapon
    public Image selectedWeaponMainImage;

    //Buy buttons money text
    public Text buyButtonMoneyText;

    //Buy buttons gameobject
    public GameObject buyButton;

    //Mone packages panel
    public GameObject moneyPackagesPanel;

    //Filling for weapon power
    public Image weaponPower;

    //Filling for weapon firerate
    public Image weaponFireRate;

    //Filling for weapon accuracy
    public Image weaponAccuracy;

    //Filling for weapon ammos
    public Image weaponAmmos;


    //List of all weapons should be filled from inspector at level scene
    //Weapons should be assigned in weapon order ie (0,1,2,3)
    public List<Weapon> weaponlist = new List<Weapon>();

    //Temporary list of itemholders used for spawining
    private List<GameObject> itemHolderList = new List<GameObject>();






    void Start()
    {
        // Set before loading and filling, so BuyWeapon can reach the shop through the static. The
        // load must run before FillList, which copies each bought flag into its holder.
        weaponshop = this;
        getWeaponsFromPlayerPrefs();
        FillList();
    }

    //Getting weapons status from playerPrefs when start
    void getWeaponsFromPlayerPrefs()
    {


        //Weapon will be bought from money or from the previous selection order ie (0,1,2,3)
        //If weapon has been bought than player prefs will be set to value "1"
        for (int i = 0; i < weaponlist.Count; i++)
        {
            // GetInt returns 0 for a missing key, so on a first run every weapon reads as unbought
            // until index 0 is forced below.
            weaponlist[i].bought = (PlayerPrefs.GetInt("WEAPON_NO_" + i) == 1);

        }

        //Deafult weapon will be first weapon
        weaponlist[0].bought = true;

        //Setting default native pistol weapon value to "1"
        PlayerPrefs.SetInt("WEAPON_NO_" + 0, 1);
    }


    //Filling all the weapon items one by one
    void FillList()
    {
        // weaponlist needs at least one entry, because index 0 is read both in the prefs load and
        // after this loop.
        for (int i = 0; i < weaponlist.Count; i++)
        {
            // Holders are added in list order, so itemHolderList[i] matches weaponlist[i].
            // BuyWeapon indexes both with WeaponID, so WeaponID must equal the weapon's position.
            GameObject itemholder = Instantiate(itemHolderPrefab, grid);
            ItemHolder holderscript = itemholder.GetComponent<ItemHolder>();

            //Filling name via weaponlist
            holderscript.itemName.text = weaponlist[i].WeaponName;

            //Filling image via weaponlist
            holderscript.itemImage.sprite = weaponlist[i].WeaponImage;

            //Setting weapon id as int for selecting this weapon item
            holderscript.itemID = weaponlist[i].WeaponID;

            //Weapon status initially state of purchased or not from weaponlist
            holderscript.bought = weaponlist[i].bought;

            //Add index value inside of a temporary variable which doesn't change
            int itemNo = i;

            //Instead of creating a showcase method, you can simply attach a listener to the button
            //When this specific item button will pressed this function will be called and selection of weapon will be held
            itemholder.GetComponent<Button>().onClick.AddListener(() =>
            {
                // The lambda captures itemNo, a fresh copy per pass. Capturing i would give every
                // button the final value, weaponlist.Count.
                holderscript.selectItem(itemNo);
            });

            //Adding instantiated itemHolder to temporary list
            itemHolderList.Add(itemholder);
        }

        //Selecting weapon as deafult as weapon 0th at weaponlist
        selectedWeapon = weaponlist[0];

        //Updating bottom main sprites and booleans at the left hand side of shop
        UpdateSprite();
    }




    //Updating bottom main sprites and booleans at the left hand side of shop
    public void UpdateSprite()
    {
        //Setting selected weapon name
        selectedWeaponMainTitle.text = selectedWeapon.WeaponName;

        //Setting selected weapon image
        selectedWeaponMainImage.sprite = selectedWeapon.WeaponImage;

        //Setting selected weapon price and filling price buy button
        buyButtonMoneyText.text = selectedWeapon.WeaponPrice.ToString();

        //Setting selected weapon power filling
        weaponPower.fillAmount = selectedWeapon.WeaponPower;

        //Setting selected weapon Firerate filling
        weaponFireRate.fillAmount = selectedWeapon.WeaponFireRate;

        //Setting selected weapon accuracy filling
        weaponAccuracy.fillAmount = selectedWeapon.WeaponAccuracy;

        //Setting selected weapon ammos filling
        weaponAmmos.fillAmount = selectedWeapon.WeaponAmmos;



        //If selected weapon is not bought then open buy button
        if (!selectedWeapon.bought)
        {
            // Shown only while the selected weapon is unbought. A purchase hides it through the
            // UpdateSprite call at the end of BuyWeapon.
            buyButton.SetActive(true);
        }
        else
        {
            //Or close buy button because we already bought this weapon
            buyButton.SetActive(false);

        }









        //Setting all items to their bought and equiped conditions via weaponlist
        for (int i = 0; i < itemHolderList.Count; i++)
        {
            // Each holder's lock and equipped markers follow the holder's own bought flag, not
            // weaponlist, which is why BuyWeapon sets both.
            ItemHolder itemholder = itemHolderList[i].GetComponent<ItemHolder>();

            if (itemholder.bought)
            {
                //Closing lock object on the itemholder to show selected weapon
                itemholder.locked.SetActive(false);

                //Opening equiped object on the itemholder to show selected weapon equipped status
                itemholder.equiped.SetActive(true);
            }
            else
            {
                //Opening lock object on the itemholder to show not bought yet of this weapon
                itemholder.locked.SetActive(true);

                //Closing euiped object on the itemholder to show this weapon is not equipped status
                itemholder.equiped.SetActive(false);
            }
        }




    }








    //Buy weapon methods by pressing buy button
    public void BuyWeapon()
    {
        //Weapon selection int
        int n = selectedWeapon.WeaponID;

        //Check for money of current weapon
        if(!selectedWeapon.bought)
        {
            //Removing money and update text
            if (Main_Manager.instance.RequestMoney(selectedWeapon.WeaponPrice))
            {
                //Weapon has been bought from money calculations
                selectedWeapon.bought = true;
                //weapon list inside of weaponshop class where no attach a button notupdated so must be add manually to show at the same time
                weaponlist[n].bought = true;
                //itemholder list inside of weaponshop class where no attach a button notupdated so must be add manually to show at the same time
                itemHolderList[n].GetComponent<ItemHolder>().bought = true;


                //Main money calculation
                Main_Manager.instance.ReduceMoney(selectedWeapon.WeaponPrice);

                //Weapon purchased prefs to not lost status at next start  set to "1"
                PlayerPrefs.SetInt("WEAPON_NO_" + n, 1);
            }
            //Else if there is not enough money on the player account
            else
            //Open money packages to buy some money from store
            moneyPackagesPanel.SetActive(true);
        }

        //Always update sprite directly when pressed the buy button
        weaponshop.UpdateSprite();
    }

    //Close money packages panel
    public void closeMoneyPackagesPanel()
    {
        // BuyWeapon opens this panel when RequestMoney returns false, and nothing is bought in
        // that case.
        moneyPackagesPanel.SetActive(false);
    }



}
