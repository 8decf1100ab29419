//Stand-in for the first-person kit that the level's "FPS Player" comes from: its pickups, and the weapons and ammo that the player carries.
using System.Collections.Generic;
using UnityEngine;

//Weapons and ammo that the FPS Player carries
public class PlayerInventory : MonoBehaviour
{
    public List<int> weapons = new List<int>();
    public int ammo;
}

public class Pickup : MonoBehaviour
{
    protected PlayerInventory player;

    public void Start() => player = GameObject.Find("FPS Player").GetComponent<PlayerInventory>();

    //Back to its pool: out of the level, deactivated
    public void FreePooledObjects() => gameObject.SetActive(false);
}

public class WeaponPickup : Pickup
{
    //Weapon number given to the player
    public int weaponNumber;

    public void PickUpItem()
    {
        if (!player.weapons.Contains(weaponNumber)) player.weapons.Add(weaponNumber);
    }
}

public class AmmoPickup : Pickup
{
    //Ammo given to the player
    public int ammoToAdd;

    public void PickUpItem() => player.ammo += ammoToAdd;
}
