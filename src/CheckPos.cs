/*
 * Any collider entering this trigger sets step01; nothing here clears it.
 */
using UnityEngine;

public class CheckPos : MonoBehaviour
{
    public bool step01;
    public bool step02;
    public bool step03;

    public void OnTriggerEnter(Collider other)
    {
        step01 = true;
    }
}
