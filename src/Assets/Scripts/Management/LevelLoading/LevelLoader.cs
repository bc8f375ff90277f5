using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Vellezo.Dorvevan.Management.LevelLoading
{
    public class LevelLoader : MonoBehaviour
    {
        ILoadOperator loadOperator;
        bool loading;

        // this is to safely fade a single scene (substituting the variable naming of things like UI unloading)
        Scene activeSecondaryScene;

        public void Load(string sceneName, ILoadOperator loadOperator)
        {
            // A load requested while another is running is ignored, not queued.
            if (loading)
                return;

            loading = true;
            this.loadOperator = loadOperator;
            StartCoroutine(Load(sceneName));
        }

        public Scene GetActiveSecondaryScene()
        {
            return activeSecondaryScene;
        }

        void Awake()
        {
            loading = false;
        }

        private void Start()
        {
        }

        IEnumerator Load(string sceneName)
        {
            yield return StartCoroutine(loadOperator.OnStart());

            // An unset scene has no name, so nothing is unloaded on the first load.
            if (!string.IsNullOrEmpty(activeSecondaryScene.name))
            {
                // the unloaded scene must be the currently playing one
                yield return SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene().buildIndex);
            }

            yield return StartCoroutine(LoadAdditiveScene(sceneName));

            yield return StartCoroutine(loadOperator.OnFinish());
            // Cleared only after OnFinish has completed, so a new load cannot begin during the
            // closing fade.
            loading = false;
        }

        IEnumerator LoadAdditiveScene(string sceneName)
        {
            // the scene is completely loaded when the asyncOp says that
            // it's completely loaded, not as soon as it appears on screen.
            var asyncLoad = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);

            do
            {
                // The do-while reports progress at least once, even if the load finishes within
                // one frame.
                loadOperator.MarkProgress(asyncLoad.progress);
                yield return null;
            }
            while (!asyncLoad.isDone);

            SetProperActiveScene();
        }

        void SetProperActiveScene()
        {
            // set last scene loaded (we assume scenes are incapsulated and we
            // take only the newest one)
            activeSecondaryScene = SceneManager.GetSceneAt(SceneManager.sceneCount - 1);
            SceneManager.SetActiveScene(activeSecondaryScene);
        }
    }
}
