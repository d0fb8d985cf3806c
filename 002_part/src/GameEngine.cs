/*
 * Handles pausing and the cursor lock. Each frame the cursor stays locked only while the game menu
 * is up and the pause menu is not. Escape pauses by setting time scale to 0, hides the death and
 * gold counters, and turns off pistol firing. The public methods undo these steps one at a time,
 * so resuming calls ResumeGame, SetActive and PistolWork separately.
 */
using UnityEngine;

//SCRIPT KOJI ODGOVARA ZA PAUSE FUNKCIONALNOST IGREu

public class GameEngine : MonoBehaviour
{
    //GAMEOBJECT
    public GameObject GameMenu;

    public GameObject PauseMenu;

    public GameObject DeathText;

    public GameObject GoldText;

    public GameObject Pistol;

    //START
    public static bool Pause = true;

    void Update()
    {
        //MOUSE LOCK

        if (GameMenu.activeInHierarchy == true && PauseMenu.activeInHierarchy == false)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
        }

        //FUNCTION KOJI PAUSED GAME POMOCU CONTROLa

        if (Death.PlayerIsDead == false && Input.GetKeyDown("escape"))
        {
            // Escape is ignored while Death.PlayerIsDead is true, including before StartGame first
            // clears it.
            Invoke("PauseGame", 0f);
            Invoke("SetInactive", 0f);
            if (Pistol.activeInHierarchy == true)
            {
                Invoke("PistolWorkOff", 0f);
            }
        }
    }

    //FUNCTIONS

    public void ResumeGame()
    {
        // Time scale 1 lets scripts that check for exactly 1, such as the camera and coins, run
        // again.
        Time.timeScale = 1;
        Pause = false;
        PauseMenu.SetActive(false);
    }

    public void PauseGame()
    {
        Time.timeScale = 0;
        Pause = true;
        PauseMenu.SetActive(true);
    }

    public void SetInactive()
    {
        DeathText.SetActive(false);
        GoldText.SetActive(false);
    }

    public void SetActive()
    {
        DeathText.SetActive(true);
        GoldText.SetActive(true);
    }

    public void PistolWork()
    {
        // Firing turns back on 0.1 seconds later, not at once.
        Invoke("PistolWorkOn", 0.1f);
    }

    public void PistolWorkOn()
    {
        PistolFire.Work = true;
    }

    public void PistolWorkOff()
    {
        PistolFire.Work = false;
    }

    public void Quit()
    {
        Application.Quit();
    }
}
