// Stand-in for MMFeedbacks of Feel, a Unity add-on for screen effects: it records that it plays
// and draws nothing.
namespace MoreMountains.Feedbacks
{
    public class MMFeedbacks : UnityEngine.Behaviour
    {
        public bool isPlaying;
        public void PlayFeedbacks() => isPlaying = true;
        public void StopFeedbacks() => isPlaying = false;
    }
}
