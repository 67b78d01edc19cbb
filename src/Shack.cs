/*
 * Each Shake moves the object 2 units along world X, and the moves add up.
 */
using UnityEngine;

public class Shack : MonoBehaviour
{
    public void Shake()
    {
        transform.position += new Vector3(2f, 0f, 0f);
    }
}
