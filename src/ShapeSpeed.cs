/*
 * Per-shape mover: Deplacement scales a vector by data.speeds[1] times 10 per second, Death
 * unregisters and destroys the shape, and a StopShape-tagged collider tells its Kinematik to hide
 * parts.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShapeSpeed : MonoBehaviour
{
    public int id;
    public CustomData data;
    public bool canGo = false;
    public bool canGoForaward = true;
    public bool canGoUp = false;
    public bool canGoDown = false;
    public ShapeSpawner spawner;
    public Vector3 deplacement;
    public Vector3 deplacementUp;
    public Vector3 deplacementDown;
    public Kinematik kinematik;

    public void Start()
    {
        canGo = false;
        kinematik = GetComponent<Kinematik>();
    }

    public void Deplacement(Vector3 vec)
    { 
        // For example, with speeds[1] at 0.5 and vec (1,0,0), the shape moves 5 units per second.
        transform.Translate(vec * (data.speeds[1] * 10f) * Time.deltaTime);
    }

    public void Death()
    {
        // Removing from shapeInGame first keeps ShapeSpawner.Update from touching the object after
        // Destroy takes effect at the end of the frame.
        spawner.shapeInGame.Remove(gameObject);
        Destroy(gameObject);
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("StopShape"))
        {
            canGo = false;
            kinematik.isfalse = true;
        }
    }
}
