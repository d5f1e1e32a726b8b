// Stand-in for the Unity engine: SceneManager. There are no scene files: loading a scene clears the scene of what is not kept with DontDestroyOnLoad.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Scene.DestroyAll(true);
        public static void LoadScene(int sceneBuildIndex) => Scene.DestroyAll(true);
    }
}
