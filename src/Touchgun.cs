using UnityEngine;

public class Touchgun : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }




    public void OnCollisionEnter(Collision col)
    {
        // Only an object named exactly "FPS Player" triggers this: Start runs again, then the
        // pickup, then pooled objects are freed.
        if (col.gameObject.name == "FPS Player")
        {
            gameObject.GetComponent<WeaponPickup>().Start();
            gameObject.GetComponent<WeaponPickup>().PickUpItem();
            gameObject.GetComponent<WeaponPickup>().FreePooledObjects();
        }
    }


}
