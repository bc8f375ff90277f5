using System;
using UnityEngine;
namespace Vellezo.Dorvevan.Management.LevelLoading
{
    /// <summary>
    /// Places a flag on the input processor telling it if it must disable user input or not.
    /// 
    /// I wonder if this could be the place to actually listen to whether the user pressed enter or not at some point, because
    /// it has access to every load operator in the game. It'd be pretty handy to have this solved in a single central place...
    /// </summary>
    public class InputDisablingFlaggerOnLoad : MonoBehaviour
    {
        /// <summary>
        /// A counter rather than a bool, so overlapping loads from several operators keep input
        /// disabled until the last one ends. Example: two starts and one finish leave 1, so input
        /// is still disabled.
        /// </summary>
        private int currentlyLoading;

        [SerializeField]
        SceneChangeLoadOperator sceneChangerLoadOperator;
        [SerializeField]
        SavedGameLoadOperator savedLoadOperator;
        [SerializeField]
        FirstSceneLoader firstSceneLoadOperator;

        public bool IsInputDisabled { get { return currentlyLoading > 0; } }

        private void Awake()
        {
            // Reset before subscribing, so counting starts from zero for this instance.
            currentlyLoading = 0;

            sceneChangerLoadOperator.StartedLoading += ILoadOperator_StartedLoading;
            savedLoadOperator.StartedLoading += ILoadOperator_StartedLoading;
            firstSceneLoadOperator.StartedLoading += ILoadOperator_StartedLoading;
            
            sceneChangerLoadOperator.FinishedLoading += ILoadOperator_FinishedLoading;
            savedLoadOperator.FinishedLoading += ILoadOperator_FinishedLoading;
            firstSceneLoadOperator.FinishedLoading += ILoadOperator_FinishedLoading;
        }

        // mandatory for event removal
        private void OnDestroy()
        {
            sceneChangerLoadOperator.StartedLoading -= ILoadOperator_StartedLoading;
            savedLoadOperator.StartedLoading -= ILoadOperator_StartedLoading;
            firstSceneLoadOperator.StartedLoading -= ILoadOperator_StartedLoading;

            sceneChangerLoadOperator.FinishedLoading -= ILoadOperator_FinishedLoading;
            savedLoadOperator.FinishedLoading -= ILoadOperator_FinishedLoading;
            firstSceneLoadOperator.FinishedLoading -= ILoadOperator_FinishedLoading;
        }

        private void ILoadOperator_StartedLoading(object sender, EventArgs e)
        {
            currentlyLoading++;
        }

        private void ILoadOperator_FinishedLoading(object sender, EventArgs e)
        {
            // Each operator must raise FinishedLoading once for every StartedLoading. An extra
            // finish drives the count below zero, and a later load would then leave input enabled.
            currentlyLoading--;
        }

        private void OnValidate()
        {
        }
    }
}
