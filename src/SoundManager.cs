using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// This static field is never set here, so callers use an assigned reference instead.
    /// </summary>
    public static SoundManager instance;
    public AudioSource[] soundEffects;
    public AudioSource LevelMusique;
    public AudioSource backgroundMusic;

    // Fonction pour lire un effet sonore
    public void PlaySoundEffect(int index)
    {
        // Vérifier si l'index est valide
        if (index >= 0 && index < soundEffects.Length)
        {
            // Lire l'effet sonore
            soundEffects[index].Play();
        }
        else
        {
            Debug.LogWarning("L'index de l'effet sonore est hors de portée.");
        }
    }

    // Fonction pour lire l'AudioSource de fond
    public void PlayBackgroundMusic()
    {
        // Vérifier si l'AudioSource de fond est attribuée
        if (backgroundMusic != null)
        {
            // Lire l'AudioSource de fond
            backgroundMusic.Play();
        }
        else
        {
            Debug.LogWarning("L'AudioSource de fond n'est pas attribuée.");
        }
    }

    // Fonction pour mettre en pause l'AudioSource de fond
    public void PauseBackgroundMusic()
    {
        // Vérifier si l'AudioSource de fond est attribuée
        if (backgroundMusic != null)
        {
            // Mettre en pause l'AudioSource de fond
            backgroundMusic.Pause();
        }
        else
        {
            Debug.LogWarning("L'AudioSource de fond n'est pas attribuée.");
        }
    }

    // Fonction pour reprendre l'AudioSource de fond
    public void ResumeBackgroundMusic()
    {
        // Vérifier si l'AudioSource de fond est attribuée
        if (backgroundMusic != null)
        {
            // Reprendre l'AudioSource de fond
            backgroundMusic.Play();
        }
        else
        {
            Debug.LogWarning("L'AudioSource de fond n'est pas attribuée.");
        }
    }

    // Fonction pour arrêter l'AudioSource de fond
    public void StopBackgroundMusic()
    {
        // Vérifier si l'AudioSource de fond est attribuée
        if (backgroundMusic != null)
        {
            // Arrêter l'AudioSource de fond
            backgroundMusic.Stop();
        }
        else
        {
            Debug.LogWarning("L'AudioSource de fond n'est pas attribuée.");
        }
    }
}
