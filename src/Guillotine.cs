/*
 * Holds a speed value set in the Inspector and has no behaviour.
 */
using UnityEngine;

public class Guillotine : MonoBehaviour
{
    public float speed;
}
