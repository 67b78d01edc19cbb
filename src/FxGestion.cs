/*
 * Turns the particle system's GameObject off and back on, so it restarts on enable.
 */
using UnityEngine;

public class FxGestion : MonoBehaviour
{
    public ParticleSystem ps;

    public void PlayFx()
    {
        ps.gameObject.SetActive(false);
        ps.gameObject.SetActive(true);
    }
}
