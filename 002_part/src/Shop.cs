/*
 * Sells the pistol for 20 gold while the player stands in the trigger and holds Action. With less
 * gold it shows an error that clears after half a second. Otherwise it hides the shop item and
 * zone, shows the pistol and crosshair, enables firing and subtracts the price. Leaving the
 * trigger clears the shop and action prompts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//SCRIPT KOJI DAJE TRIGGER FUNKCIJU POSEBNOM GAMEOBJEKTU TE VRACA KNJIZICU 'gold'

public class Shop : MonoBehaviour
{
    //GAMEOBJECT
    public GameObject ShopPistol;

    public GameObject ShopZone;

    public GameObject Pistol;

    public GameObject Crosshair;

    //UI.TEXT
    public Text ActionText;

    public Text ShopText;

    public Text ErrorText;

    //STRING
    public string Text;

    //FUNCTIONS

    void OnTriggerStay(Collider Collider)
    {
        if (Collider.gameObject.tag == "Player")
        {
            ShopText.text = Text;
            ActionText.text = ("Buy [E]");

            //STVARA UVJET DA PLAYERA NEMOZE KUPIT AKO NEMA DOVOLJNO NOVCA
            if (Input.GetButton("Action") && Gold.gold < 20)
            {
                ErrorText.text = ("Not enough gold!");
                StartCoroutine("wait");
            }

            else if (Input.GetButton("Action") && Gold.gold >= 20)
            {
                ErrorText.text = string.Empty;
                ShopText.text = string.Empty;
                ActionText.text = string.Empty;
                ShopPistol.SetActive(false);
                ShopZone.SetActive(false);
                Pistol.SetActive(true);
                PistolFire.Work = true;
                Crosshair.SetActive(true);
                // The check above and this deduction both use 20. With 25 gold the sale goes
                // through and leaves 5, and with 19 the error branch runs instead.
                Gold.gold -= 20;
            }
        }
    }

    void OnTriggerExit(Collider Collider)
    {
        if (Collider.gameObject.tag == "Player")
        {
            ShopText.text = string.Empty;
            ActionText.text = string.Empty;
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        // Clears only the error text; the shop and action prompts stay until the player leaves.
        ErrorText.text = string.Empty;
    }
}
