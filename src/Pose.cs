/*
 * Counts pose attempts and successes and, on GameReussite, shows the leaderboard, stops score
 * updates and freezes time.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pose : MonoBehaviour
{
    public GameObject leaderboard;
    public ScorePitUpdate score;
    public int poseReussites;
    public int poses;
    public int poseRate;
    public int posesPourReussire;
    public int poseTotal;
    public TMP_Text scpreText;
    public CustomData data;
    public SoundManager soundManager;
    // Start is called before the first frame update
    public void Start()
    {
        // Random.Range with ints excludes the upper bound, so one of effects 0 to 4 plays.
        soundManager.PlaySoundEffect(Random.Range(0, 5));
    }

    public void GameReussite()
    {
        leaderboard.SetActive(true);
        score.enabled = false;

        Time.timeScale = 0f;
    }

    public void PoseReussi()
    {
        poses++;
        poseReussites++;
        // Points are queued, not added: ScorePitUpdate.Update folds scoreToAdd into score on its
        // next frame.
        score.scoreToAdd += 35;
    }

    public void PoseRate()
    {
        poses++;
    }
}
