using UnityEngine;

public class RotationCercle : MonoBehaviour
{
    public int iDRota;
    public bool goRota = false;
    /// <summary>
    /// Length of the transition in seconds; nothing here reads it.
    /// </summary>
    public float transitionDuration = 1.0f; // Durée de la transition en secondes
}
