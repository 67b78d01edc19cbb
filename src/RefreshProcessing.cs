/*
 * After a delay, freezes the game for ten real seconds, then re-enables the volume behaviour,
 * reloads the active scene and restores normal time. SwitchCanvas flips StartUI's visibility,
 * waits 135 scaled seconds, then flips it back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RefreshProcessing : MonoBehaviour
{
    public AudioSource musique;
    public Behaviour volume;
    public float delay;
    public CustomData data;
    public GameObject StartUI;
    

    public void RefreshComponent()
    {
        StartCoroutine(RefreshComponentEnum());
    }

    IEnumerator RefreshComponentEnum()
    {
        yield return new WaitForSeconds(delay);
        Time.timeScale = 0f;
        Debug.Log("BIG BANG");

        // A realtime wait is needed here: with timeScale at 0, a scaled WaitForSeconds would never
        // finish.
        yield return new WaitForSecondsRealtime(10f);
        volume.enabled = true;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        // Each pass overwrites musique.clip, so the last clip in audioClips is the one left
        // assigned.
        foreach (var item in data.audioClips)
        {
            musique.clip = item;

        }

        // LoadScene finishes on the next frame, so this reset still runs, and because timeScale is
        // global the reloaded scene starts unfrozen.
        Time.timeScale = 1f;
    }

    IEnumerator SwitchCanvas()
    {
        if (StartUI.activeSelf == true)
        {
            StartUI.SetActive(false);
            yield return new WaitForSeconds(60f);
            yield return new WaitForSeconds(75f);
            StartUI.SetActive(true);
        }

        else if (StartUI.activeSelf == false)
        {
            StartUI.SetActive(true);
            yield return new WaitForSeconds(60f);
            yield return new WaitForSeconds(75f);
            StartUI.SetActive(false);
        }

    }

}
