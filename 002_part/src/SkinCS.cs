/*
 * Cycles through this object's children as selectable options, keeping one shown. Start gathers
 * and hides them all and shows the first, and the toggle methods move the private index with
 * wrap-around.
 */
using UnityEngine;

//SCRIPT KOJI DA MIJENJA VISIBLITY COLOR LISTS AKO SU u KLEE
//KOD KOJI MIJENJA VISIBLITY KOD ODABIRA PLAYERA

public class SkinCS : MonoBehaviour
{
    GameObject[] ColorList;
    /// <summary>
    /// Per instance, unlike SkinCSMiddle's static index that PlayerColor reads. It starts at 0 to
    /// match child 0.
    /// </summary>
    int index;

    void Start()
    {
        ColorList = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            ColorList[i] = transform.GetChild(i).gameObject;
        }

        foreach (GameObject go in ColorList)
        {
            go.SetActive(false);
        }

        if (ColorList[0])
        {
            ColorList[0].SetActive(true);
        }
    }

    public void ToggleLeft()
    {
        ColorList[index].SetActive(false);
        index--;
        if (index < 0)
        {
            // With 6 children, left from 0 gives -1 and wraps to 5, and right from 5 gives 6 and
            // wraps to 0.
            index = ColorList.Length - 1;
        }

        ColorList[index].SetActive(true);
    }

    public void ToggleRight()
    {
        ColorList[index].SetActive(false);
        index++;
        if (index == ColorList.Length)
        {
            index = 0;
        }

        ColorList[index].SetActive(true);
    }
}
