// Stand-in for the Unity engine: SceneManager. A load happens at the end of the current frame (at
// once outside a frame): it destroys the scene's objects not kept with DontDestroyOnLoad and calls
// the builder the host registered for that name (EngineHost.RegisterScene).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
