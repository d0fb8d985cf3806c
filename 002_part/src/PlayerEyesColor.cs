using UnityEngine;

//KOD KOJI DA MIJENJA VISIBLITY COLOR LISTS AKO SU u KLEE
//KOD KOJI MIJENJA VISIBLITY KOD DUEL

public class PlayerEyesColor : MonoBehaviour
{
    private Renderer rend;

    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    /// <summary>
    /// The eye index from EyesCSMiddle is mapped to a colour every frame. Index 4 is gray here
    /// where the skin uses black. Indexes outside 0 to 5 keep the current colour.
    /// </summary>
    void Update()
    {
        if (EyesCSMiddle.index == 0)
        {
            rend.material.color = Color.red;
        }
        if (EyesCSMiddle.index == 1)
        {
            rend.material.color = Color.green;
        }
        if (EyesCSMiddle.index == 2)
        {
            rend.material.color = Color.blue;
        }
        if (EyesCSMiddle.index == 3)
        {
            rend.material.color = Color.yellow;
        }
        if (EyesCSMiddle.index == 4)
        {
            rend.material.color = Color.gray;
        }
        if (EyesCSMiddle.index == 5)
        {
            rend.material.color = Color.magenta;
        }
    }
}
