using UnityEngine;

[System.Serializable]
public class Weapon
{
    //Name of weapon
    public string WeaponName;

    //Image of weapon
    public Sprite WeaponImage;

    //Index of this weapon in weaponlist
    public int WeaponID;

    //Price of weapon
    public int WeaponPrice;

    //Fillings of weapon, from 0 to 1
    public float WeaponPower;
    public float WeaponFireRate;
    public float WeaponAccuracy;
    public float WeaponAmmos;

    //Purchased status, loaded from playerPrefs
    public bool bought;
}
