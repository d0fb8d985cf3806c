using UnityEngine;
using UnityEngine.UI;

//SCRIPT KOJI DAJE GOLD FUNKCIJU PLAYERU I UVECAVA VRIJEDNOST 'gold'
//EASY TO IMPLEMENT NEW GOLD COUNTERS IN DIFFERENT SCENES

public class Gold : MonoBehaviour
{
    //UI.TEXT
    public Text GGoldText;

    public Text PGoldText;

    //START
    public static int gold = 0;

    //FUNCTIONS
    void Update()
    {
        // Both texts are rewritten every frame, for example "Gold: 40$".
        GGoldText.text = "Gold: " + gold + "$";
        PGoldText.text = "Gold: " + gold + "$";
    }
}
