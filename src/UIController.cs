/*
 * Button handlers for pause, options, restart, scene loading and quitting, plus a timed game-over
 * sequence that shows its menu after 3 real seconds and freezes time 2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
    public bool isPaused = false;
    public bool isCanvasOpen = false;
    public GameObject menuPause;
    public GameObject menuOptions;
    public GameObject menuGameOver;
    public GameObject menuGameWin;
    public AudioClip clickSound;
    public GameObject bouffon;
    public GameObject guillotine;
    public GameObject guillotineLame;
    public GameObject blackCanvas;

    public void Pause()
    {
        // The menu methods toggle their flag (isPaused, or isCanvasOpen for the options) instead of
        // setting it, so a flag only stays right if open and close calls come in pairs.
        isPaused = !isPaused;
        menuPause.SetActive(isPaused);
    }

    public void Return()
    {
        // Return is the same toggle as Pause, so calling it while unpaused opens the menu.
        isPaused = !isPaused;
        menuPause.SetActive(isPaused );
    }

    public void OpenOptions()
    {
        isCanvasOpen = !isCanvasOpen;
        menuOptions.SetActive(isCanvasOpen);
    }

    public void CloseOptions()
    {
        isCanvasOpen = !isCanvasOpen;
        menuOptions.SetActive(isCanvasOpen);
    }

    public void QuitApp()
    {
        Application.Quit();
    }

    public void Restart()
    {
        isPaused = !isPaused;
        // timeScale is global and persists across scene loads; without this reset a scene reloaded
        // after OpenGameOver would start frozen.
        Time.timeScale = 1;

        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(currentSceneIndex);
    }

    public void LoadScene(string nameScene)
    {
        SceneManager.LoadScene(nameScene);
    }

    public void GameOver()
    {
        menuGameOver.SetActive(true);
    }

    /// <summary>
    /// Realtime waits keep running even when timeScale is already 0; as an IEnumerator this must be
    /// started with StartCoroutine.
    /// </summary>
    public IEnumerator OpenGameOver()
    {
        yield return new WaitForSecondsRealtime(3f);

        GameOver();

        yield return new WaitForSecondsRealtime(2f);

        Time.timeScale = 0;
    }

    public void SonClick()
    {
        // Requires an AudioSource on the same GameObject.
        GetComponent<AudioSource>().PlayOneShot(clickSound);
    }
}
