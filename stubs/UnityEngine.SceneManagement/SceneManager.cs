// Stands in for Unity's SceneManager: the host loads the scene at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Host.QueueLoad(sceneName);
        }
    }
}
