/*
 * ScriptableObject asset holding audio clip, speed, latency and pose-count arrays, plus a music
 * index that LoadMusiqueOne overwrites.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[CreateAssetMenu(fileName = "NewData", menuName = "Custom Data/AudioData")]
public class CustomData : ScriptableObject
{
    public AudioClip[] audioClips;
    /// <summary>
    /// ShapeSpeed reads speeds[1] as its move rate, and ScorePitUpdate writes speeds[3] from the
    /// score.
    /// </summary>
    public float[] speeds;
    public float[] latencies;
    public float[] nmbPoses;
    public int IDMusic;

    public void LoadMusiqueOne(int ID)
    {
        IDMusic = ID;
    }

}
