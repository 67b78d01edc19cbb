/*
 * When an object enters this trigger and its ShapeSpeed id equals iDNeeded, a coroutine shakes the
 * Shack and plays TestFX's small feedback; the 0.3-second wait comes after both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckIDPose : MonoBehaviour
{
    public int iDNeeded;
    public AudioSource Bong;
    public ParticleSystem ps;
    public AudioClip clip;
    public Shack shack;
    public TestFX testFx;

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.GetComponent<ShapeSpeed>().id == iDNeeded)
        {
            StartCoroutine(tempoFx());
        }
    }

    public IEnumerator tempoFx()
    {
        shack.Shake();
        testFx.playSmallFx();
        yield return new WaitForSeconds(0.3f);
    }
}
