// Stand-in for Unity's UnityEngine.SceneManagement: it keeps which scene is active and tells the
// host of each load; it builds no scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        // The scenes in the build, by index; the host sets them.
        public static List<string> scenesInBuild = new List<string> { "Main" };
        static Scene active = new Scene { name = "Main" };

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(scenesInBuild.IndexOf(sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            active = new Scene { name = scenesInBuild[sceneBuildIndex], buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active);
        }
    }
}
