/*
 * Shows or hides four menu objects assigned in the Inspector, one SetActive call per method. No
 * method touches another menu, so callers pair them themselves, such as PauseMenuOn with
 * GameMenuOff.
 */
using UnityEngine;

//SCRIPT KORISTI SAMO ZA MENIJE

public class CanvasOnOff : MonoBehaviour
{
    /// <summary>
    /// Each menu field must be assigned before its On or Off method is called.
    /// </summary>
    public GameObject PlayerSelectionMenu;

    public GameObject GameMenu;

    public GameObject DeathMenu;

    public GameObject PauseMenu;

    public void PlayerSelectionMenuOn()
    {
        PlayerSelectionMenu.SetActive(true);
    }

    public void PlayerSelectionMenuOff()
    {
        PlayerSelectionMenu.SetActive(false);
    }

    public void GameMenuOn()
    {
        GameMenu.SetActive(true);
    }

    public void GameMenuOff()
    {
        GameMenu.SetActive(false);
    }

    public void DeathMenuOn()
    {
        DeathMenu.SetActive(true);
    }

    public void DeathMenuOff()
    {
        DeathMenu.SetActive(false);
    }

    public void PauseMenuOn()
    {
        PauseMenu.SetActive(true);
    }

    public void PauseMenuOff()
    {
        PauseMenu.SetActive(false);
    }
}
