using Vellezo.Dorvevan.CustomFields;
using UnityEngine;

namespace Vellezo.Dorvevan.Utils
{
    public static class SceneUtils
    {
        /// <summary>
        /// Warns in the console when a scene reference names no scene.
        /// </summary>
        public static void Validate(SceneField scene, string fieldName, Object context)
        {
            if (scene == null || string.IsNullOrEmpty(scene.SceneName))
            {
                Debug.LogWarning("The scene " + fieldName + " is not set in " + context.name, context);
            }
        }
    }
}
