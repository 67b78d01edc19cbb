/*
 * Holds a ShapeSpawner reference and a speed threshold and has no behaviour.
 */
using UnityEngine;

public class TurnPlayerAndAnim : MonoBehaviour
{
    public ShapeSpawner shapeSpawner;
    public float speedThreshold;
}
