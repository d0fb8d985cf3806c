using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//SCRIPT KOJI DAJE TRIGGER FUNKCIJU OBJEKTU I UVECAVA DEATH COUNTER
//CONTAINS FUNCTION 'Respawn' WHICH CAN BE CALLED WITH TRIGGER FUNCTION INVOKE OR AS A BUTTON ONCLICK FUNCTION

public class Death : MonoBehaviour
{
    //TRANSFORM
    public Transform respawnPoint;

    //GAMEOBJECT
    public GameObject Player;

    public GameObject PlayerCam;

    public GameObject DeathCam;

    public GameObject DeathCamPosition;

    public GameObject GameMenu;

    public GameObject DeathMenu;

    //START
    public static bool PlayerIsDead = true;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Entering this trigger kills the player, hands the view to the death camera and
            // delays the menu swap by a second.
            PlayerIsDead = true;
            PlayerCam.SetActive(false);
            DeathCam.SetActive(true);
            DeathCam.transform.position = DeathCamPosition.transform.position;
            // The death camera takes the player camera's last rotation, so the view does not jump
            // on the switch.
            DeathCam.transform.rotation = PlayerCam.transform.rotation;

            StartCoroutine("wait");
        }
    }

    //FUNCTIONS
    public void Respawn()
    {
        Player.transform.position = respawnPoint.position;
        DeathCam.SetActive(false);
        PlayerCam.SetActive(true);
        DeathMenu.SetActive(false);
        GameMenu.SetActive(true);
        PlayerIsDead = false;
    }

    public void StartGame()
    {
        PlayerIsDead = false;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        // The counter goes up only after the one-second delay, in the same step that swaps the
        // game menu for the death menu.
        Deaths.DeathNumber++;
        GameMenu.SetActive(false);
        DeathMenu.SetActive(true);
    }
}
