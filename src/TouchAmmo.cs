/*
 * On collision with an object named exactly "FPS Player", calls the attached AmmoPickup's Start,
 * PickUpItem, then FreePooledObjects.
 */
using UnityEngine;

public class TouchAmmo : MonoBehaviour
{
    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "FPS Player")
        {
            gameObject.GetComponent<AmmoPickup>().Start();
            gameObject.GetComponent<AmmoPickup>().PickUpItem();
            gameObject.GetComponent<AmmoPickup>().FreePooledObjects();
        }
    }


}
