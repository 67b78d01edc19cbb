using UnityEngine;

public class Kinematik : MonoBehaviour
{
    public bool isfalse;
    public GameObject[] parts;
    public GameObject gate;
    public SoundManager soundManager;
    // Start is called before the first frame update
    public void Start()
    {
    }

    // Update is called once per frame
    public void LateUpdate()
    {
        // After the shape hits StopShape, its parts are hidden again every frame.
        if(isfalse == true)
        {
            for (int i = 0; i < parts.Length; i++)
            {
               parts[i].SetActive(false);
            }
        }

        // Range(0, 9) gives 0 to 8, so about one frame in nine plays one of the first three sound
        // effects.
        int tirage = Random.Range(0, 9);

        if(tirage == 0)
        {
            int i = Random.Range(0, 3);
            soundManager.PlaySoundEffect(i);
        }
    }
}
