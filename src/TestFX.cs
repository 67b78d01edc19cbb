/*
 * Wraps two MMFeedbacks players; each play method stops its feedback first, so a repeat call
 * restarts it from the beginning.
 */
using MoreMountains.Feedbacks;
using UnityEngine;

public class TestFX : MonoBehaviour
{
    public MMFeedbacks smallfx;
    public MMFeedbacks bigFx;

    public void playSmallFx()
    {
        smallfx.StopFeedbacks();
        smallfx.PlayFeedbacks();
    }
    public void playBigFx()
    {
        bigFx.StopFeedbacks();
        bigFx.PlayFeedbacks();
    }
}
