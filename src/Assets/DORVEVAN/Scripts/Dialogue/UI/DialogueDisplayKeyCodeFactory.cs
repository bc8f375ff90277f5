/*
 * Awake creates one key container covering both Control keys, labelled with the configured name.
 * The same instance goes to both the tip and the spawner. The spawner's Start runs after this
 * Awake; without a container it falls back to a null container.
 */
using UnityEngine;

using Vellezo.Dorvevan.Common.Input;

namespace Vellezo.Dorvevan.Dialogue.UI
{
    public class DialogueDisplayKeyCodeFactory : MonoBehaviour
    {
        [SerializeField]
        private DialoguePlayerValuesDisplayTip displayTip;

        [SerializeField]
        [Tooltip("Display name for the Control key")]
        private string ctrlKeyName;

        [Space(10)]
        [SerializeField]
        private DialoguePlayerValuesDisplaySpawner displaySpawner;


        // UNITY
        private void Awake()
        {
            var keyCodeContainer = new DoubleKeyCodeContainer(KeyCode.LeftControl, KeyCode.RightControl, ctrlKeyName);
            displayTip.InitKeyCodeContainer(keyCodeContainer);
            displaySpawner.InitKeyCodeContainer(keyCodeContainer);
        }

        private void OnValidate()
        {
        }
    }
}
