/*
 * Starts the assigned narration's conversation once, when this component's Start runs.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Dialogue
{
    public class NarrationLauncher : MonoBehaviour
    {
        [SerializeField]
        private Narration transitionNarration;

        // UNITY
        private void Start()
        {
            transitionNarration.StartNarration();
        }

        private void OnValidate()
        {                    
        }
    }
}
