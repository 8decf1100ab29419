using UnityEngine;
using UnityEngine.UI;

public class ItemHolder : MonoBehaviour
{
    //Name text of weapon item
    public Text itemName;

    //Image of weapon item
    public Image itemImage;

    //Weapon id of this item
    public int itemID;

    //Purchased status of this item
    public bool bought;

    //Lock object shown while not bought
    public GameObject locked;

    //Equiped object shown when bought
    public GameObject equiped;

    //Selecting weapon n of weaponlist as selected weapon of the shop
    public void selectItem(int n)
    {
        WeaponShop.weaponshop.selectedWeapon = WeaponShop.weaponshop.weaponlist[n];
        WeaponShop.weaponshop.UpdateSprite();
    }
}
