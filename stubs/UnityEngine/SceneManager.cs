// Stand-in for Unity's SceneManager: a scene is built in code by the builder that the host gives for its name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        // Takes effect at the end of the frame: objects not kept are destroyed, then the scene is built.
        public static void LoadScene(string sceneName)
        {
            Host.loading = sceneName;
        }
    }
}
