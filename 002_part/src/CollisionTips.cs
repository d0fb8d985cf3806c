/*
 * Shows a tip text the first time the player enters the trigger, then clears it once the
 * configured button is used. A fresh press clears it after half a second, and a held button after
 * one second. Tip and Action are only ever set to true here, so each tip shows and clears once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//SCRIPT KOJI DAJE TRIGGER FUNKCIJU UI.TEXT OBJEKTU

public class CollisionTips : MonoBehaviour
{
    //BOOLEAN
    public bool Tip;

    public bool Action;

    //STRING
    public string ActionText;

    //UI.TEXT
    public Text ActionObjectText;

    public string Text;

    //FUNCTIONS

    void OnTriggerEnter(Collider Collider)
    {
        if (Collider.gameObject.tag == "Player" && Tip == false)
        {
            ActionObjectText.text = Text;
            Tip = true;
        }
    }

    void Update()
    {
        // ActionText holds an input button name for Input, not text for display.
        if (Tip == true && Action == false && Input.GetButtonDown (ActionText) )
        {
            StartCoroutine("wait1");
        }
        else if (Tip == true && Action == false && Input.GetButton(ActionText) )
        {
            StartCoroutine("wait2");
        }
    }

    IEnumerator wait1()
    {
        yield return new WaitForSeconds(0.5f);
        Action = true;
        ActionObjectText.text = string.Empty;
    }

    IEnumerator wait2()
    {
        yield return new WaitForSeconds(1f);
        Action = true;
        ActionObjectText.text = string.Empty;
    }
}
