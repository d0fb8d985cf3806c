using UnityEngine;

//SCRIPT KOJI DA MIJENJA VISIBLITY COLOR LISTS AKO SU u KLEE
//KOD KOJI MIJENJA VISIBLITY KOD DUEL

public class EyesCSMiddle : MonoBehaviour
{
    GameObject[] ColorList;
    public static int index;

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

        // With no children this index throws before the check runs, so at least one child is
        // required.
        if (ColorList[0])
        {
            ColorList[0].SetActive(true);
        }
        index = 0;
    }

    /// <summary>
    /// Start shows child 0 and sets the static index back to 0, so an earlier choice is not kept.
    /// Wrapping goes from 0 to Length-1 and back.
    /// </summary>
    public void ToggleLeft()
    {
        ColorList[index].SetActive(false);
        index--;
        if (index < 0)
        {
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
