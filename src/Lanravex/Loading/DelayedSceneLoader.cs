/*
 * Loads a named scene asynchronously once a delay in seconds has passed after the component wakes.
 */
using System.Collections;
using Lanravex.Timers;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Lanravex.Loading
{

    public class DelayedSceneLoader : MonoBehaviour
    {
        public string sceneToLoad;

        public float delay;

        private CountdownTimer countdownTimer;

        private bool loadingScene;

        private void Awake()
        {
            // delay is read here once, so changing it after Awake does not move the load.
            countdownTimer = new CountdownTimer(delay);
        }

        private void Update()
        {
            if (!loadingScene)
            {
                countdownTimer.Update(Time.deltaTime);

                if (countdownTimer.IsDone())
                {
                    // The flag is set before the coroutine starts, so the load begins only once
                    // even though the timer stays done.
                    loadingScene = true;
                    StartCoroutine(LoadScene());
                }
            }
        }

        private IEnumerator LoadScene()
        {
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneToLoad);

            while (!asyncLoad.isDone)
            {
                yield return null;
            }
        }
    }

}
