/*
 * Shows the transport button while a collider tagged "Player" stays in this trigger, and hides it
 * for other colliders or on exit; oky hides the button and moves yourplayer to teleportpoint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Transport : MonoBehaviour
{

    public Transform teleportpoint;
    public GameObject yourplayer;
    public GameObject transportbutton;



    public void OnTriggerStay(Collider col)
    {

        if (col.tag == "Player")
        {

            transportbutton.SetActive(true);



        }

        else
        {
            transportbutton.SetActive(false);
        }

    }


    public void OnTriggerExit()
    {
        transportbutton.SetActive(false);
    }

    public void oky()
    {
        transportbutton.SetActive(false);
        // Only the position is copied, so the player keeps its current rotation.
        yourplayer.transform.position = teleportpoint.transform.position;

    }


}
