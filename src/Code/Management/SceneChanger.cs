using Vellezo.Dorvevan.Management.LevelLoading;
using UnityEngine;

namespace Vellezo.Dorvevan.Management
{
    /// <summary>
    /// A very simple level loading class that uses no custom events. It allows functionalities such as OnClick to load from outside the
    /// management scripts.
    /// </summary>
    public class SceneChanger : MonoBehaviour, ISceneChanger
    {
        [SerializeField]
        private SceneChangeLoadOperator sceneChangeHelper;

        [SerializeField]
        private LevelLoader levelLoader;

        /// <summary>
        /// Loads a required scene.
        /// </summary>
        public void LoadScene(string sceneName)
        {
            // sceneChangeHelper is the load operator that goes with the load, so a scene loaded
            // from here uses that operator's behaviour.
            levelLoader.Load(sceneName, sceneChangeHelper);
        }

        private void OnValidate()
        {
            // Both references are expected to come from the game management objects.
            this.ValidateRefAsFromGameManagement(ref sceneChangeHelper);
            this.ValidateRefAsFromGameManagement(ref levelLoader);
        }
    }
}
