using System;
using UnityEngine;

namespace Vellezo.Dorvevan.CustomFields
{
    /// <summary>
    /// Serializable reference to a scene, by the name that the scene loaders use.
    /// </summary>
    [Serializable]
    public class SceneField
    {
        [SerializeField]
        [Tooltip("Name of the scene as it is in the build settings")]
        private string sceneName = string.Empty;

        public string SceneName => sceneName;

        public static implicit operator string(SceneField sceneField)
        {
            return sceneField.SceneName;
        }
    }
}
