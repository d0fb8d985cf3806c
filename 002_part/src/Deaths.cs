using UnityEngine;
using UnityEngine.UI;

//SCRIPT KOJI POMOCU STATIC VARIJABLE DAJE DEATH COUNTER
//EASY TO IMPLEMENT NEW DEATH COUNTERS IN DIFFERENT SCENES

public class Deaths : MonoBehaviour
{
    //UI.TEXT
    public Text GDeathText;

    public Text PDeathText;

    public Text DDeathText;

    //START
    public static int DeathNumber = 0;

    //FUNCTINON
    public void Update()
    {
        // All three texts show the same value and are rewritten every frame. Each reference must
        // be assigned, or Update throws.
        GDeathText.text = "Deaths: " + DeathNumber;
        PDeathText.text = "Deaths: " + DeathNumber;
        DDeathText.text = "Deaths: " + DeathNumber;
    }
}
