using UnityEngine;

public class moveUP : MonoBehaviour
{
    public float speed;

    // Update is called once per frame
    void Update()
    {
        // Moves along negative local x at speed units per second, frame-rate independent.
        transform.Translate(new Vector3(1f, 0f, 0f) * speed * (-1) * Time.deltaTime);
    }
}
