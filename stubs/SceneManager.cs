// Stand-in for Unity's UnityEngine.SceneManagement, so that the scripts of src/ run here.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // As in Unity, the scene is loaded at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
