using UnityEngine;

//KOD KOJI DA MIJENJA VISIBLITY COLOR LISTS AKO SU u KLEE
//KOD KOJI MIJENJA VISIBLITY KOD ODABIRA PLAYERA

public class PlayerColor : MonoBehaviour
{
    Renderer rend;

    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (SkinCSMiddle.index == 0)
        {
            // Reading the material property creates a per-object material instance, so other
            // renderers are not affected.
            rend.material.color = Color.red;
        }
        if (SkinCSMiddle.index == 1)
        {
            rend.material.color = Color.green;
        }
        if (SkinCSMiddle.index == 2)
        {
            rend.material.color = Color.blue;
        }
        if (SkinCSMiddle.index == 3)
        {
            rend.material.color = Color.yellow;
        }
        if (SkinCSMiddle.index == 4)
        {
            rend.material.color = Color.black;
        }
        if (SkinCSMiddle.index == 5)
        {
            rend.material.color = Color.magenta;
        }
    }
}
