/*
 * Lets the player claim a checkpoint by holding Action inside its trigger. Claiming moves the
 * respawn transform to this checkpoint's spot, sets the flag animation's Triggered flag and marks
 * the checkpoint as used. A prompt is shown while the player is inside and cleared on claim or
 * exit.
 */
using UnityEngine;
using UnityEngine.UI;

//SCRIPT KOJI DAJE TRIGGER FUNKCIJU RESPAWN POINT OBJEKTU
//ANIMATOR OPTION

public class Checkpoint : MonoBehaviour
{
    //TRANSFORM
    public Transform RespawnPoint;

    public Transform RespawnPosition;

    //UI.TEXT
    public Text ActionText;

    //BOOLEAN
    public bool Activated;

    //ANIMATOR
    Animator Flag;

    void Start()
    {
        Flag = GetComponent<Animator>();
    }

    //FUNCTIONS

    void OnTriggerStay(Collider Collider)
    {
        // Once Activated is true the prompt and the claim are skipped, so each checkpoint can be
        // claimed only once.
        if (Activated == false && Collider.gameObject.tag == "Player")
        {
            ActionText.text = ("Checkpoint [E]");
            if (Input.GetButton("Action"))
            {
                Flag.SetBool("Triggered", true);
                // Death.Respawn moves the player to its respawnPoint, so this has effect when the
                // same transform is assigned there.
                RespawnPoint.transform.position = RespawnPosition.transform.position;
                Activated = true;
                ActionText.text = string.Empty;
            }
        }
    }

    void OnTriggerExit(Collider Collider)
    {
        if (Collider.gameObject.tag == "Player")
        {
            ActionText.text = string.Empty;
        }
    }
}
