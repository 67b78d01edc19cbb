/*
 * Plays hover or click clips as one-shots on this object's AudioSource, so quick repeats overlap
 * instead of cutting off.
 */
using UnityEngine;

public class SonBoutonUI : MonoBehaviour
{
    public AudioClip hoverSound;
    public AudioClip clickSound;

    public void PlayHoverSound()
    {
        GetComponent<AudioSource>().PlayOneShot(hoverSound);
    }

    public void PlayClickSound()
    {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
    }
}
