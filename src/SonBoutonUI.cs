using UnityEngine;

/// <summary>
/// Both handlers are empty, so the clips are never played.
/// </summary>
public class SonBoutonUI : MonoBehaviour
{
    public AudioClip hoverSound;
    public AudioClip clickSound;

    public void PlayHoverSound()
    {

    }

    public void PlayClickSound()
    {

    }
}
