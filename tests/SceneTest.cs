/*
 * Base for the tests: each test gets an empty scene and its own save folder, and the helpers build
 * the objects the scripts expect, wired as the scene wires them. The constructor clears
 * FrameLoop's static scene, coroutines and time, and points persistent data at a new random temp
 * folder, so no test sees another's objects or leaderboard file. Because that state is static, the
 * assembly attribute runs tests one at a time.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and builds what it needs as the scene would.
public abstract class SceneTest
{
    protected SceneTest()
    {
        FrameLoop.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    }

    protected static T Add<T>(string name = "objet") where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static SoundManager Sons(int effets)
    {
        var sons = Add<SoundManager>();
        sons.soundEffects = Enumerable.Range(0, effets).Select(_ => Add<AudioSource>()).ToArray();
        return sons;
    }

    protected static CustomData Data()
    {
        var data = ScriptableObject.CreateInstance<CustomData>();
        // Four speeds; VerifScore writes into speeds[3].
        data.speeds = new[] { 1f, 0.5f, 1f, 1f };
        return data;
    }

    // Pose and ScorePitUpdate joined as in the scene.
    protected static Pose ScenePose()
    {
        var pose = Add<Pose>();
        pose.data = Data();
        pose.soundManager = Sons(5);
        pose.scpreText = Add<TextMeshProUGUI>();
        pose.leaderboard = new GameObject("leaderboard");
        pose.leaderboard.SetActive(false);
        var score = pose.score = Add<ScorePitUpdate>();
        score.pose = pose;
        score.x2 = new GameObject("x2");
        score.x4 = new GameObject("x4");
        score.x8 = new GameObject("x8");
        // Two animators, so the SpeedUp check covers more than one.
        score.animator = new[] { Add<Animator>(), Add<Animator>() };
        return pose;
    }

    /// <summary>
    /// Names of the active badges joined: "x2" for one, "" for none, "x2x4" if two were active.
    /// </summary>
    protected static string Badge(ScorePitUpdate s) =>
        string.Concat(new[] { s.x2, s.x4, s.x8 }.Where(b => b.activeSelf).Select(b => b.name));
}
