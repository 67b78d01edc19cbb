/*
 * Each frame, shows the running score on Pose's text field and maps it to a speed tier written
 * into the shared CustomData asset, with a matching multiplier badge. ObjectSpawn reads
 * marcheNegative and resets it to 0.
 */
using TMPro;
using UnityEngine;


public class ScorePitUpdate : MonoBehaviour
{
    public Pose pose;
    public UIController controler;
    public int scoreToAdd;
    public int score;
    public int marchePositive;
    public int marcheNegative;
    public int multiplicateurNegatif;

    public GameObject x2;
    public GameObject x4;
    public GameObject x8;

    public SoundManager soundManager;

    public Animator[] animator;
    // Start is called before the first frame update
    public void Start()
    {
    }

    // Update is called once per frame: the points queued by Pose go into the score
    public void Update()
    {
        score += scoreToAdd;
        scoreToAdd = 0;
        pose.scpreText.text = score.ToString();
        VerifScore();
    }

    public void VerifScore()
    {
        // Tiers are below 20 for 2, 20 to 40 for 4, and 60 to 80 for 8. Scores from 41 to 59 or
        // above 80 match no branch, so the previous speed, badge and multiplier stay: going from
        // 35 to 50 keeps 4, while 35 to 70 switches to 8.
        if (score < 20)
        {
            pose.data.speeds[3] = 2f;

            x2.SetActive(true);

            x4.SetActive(false);
            x8.SetActive(false);
            multiplicateurNegatif = 2;
        }
        else if (score <= 40 && score >= 20)
        {
            pose.data.speeds[3] = 4f;

            x2.SetActive(false);
            x4.SetActive(true);

            x8.SetActive(false);
            multiplicateurNegatif = 4;
        }
        else if (score >= 60 && score <= 80)
        {
            pose.data.speeds[3] = 8f;

            for (int i = 0; i < animator.Length; i++)
            {
                // SpeedUp is only ever set to true here; no branch sets it back.
                animator[i].SetBool("SpeedUp", true);
            }
            x2.SetActive(false);
            x4.SetActive(false);
            x8.SetActive(true);
            multiplicateurNegatif = 8;
        }
    }
}
