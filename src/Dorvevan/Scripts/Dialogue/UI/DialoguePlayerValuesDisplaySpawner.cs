/*
 * Shows the player values display while the configured key is held. Each frame, a key press
 * instantiates the prefab under this transform and a key release destroys it, so at most one
 * instance exists at a time. If InitKeyCodeContainer has not supplied a container before Start, a
 * NullKeyCodeContainer is used.
 */
using UnityEngine;


using Vellezo.Dorvevan.Common.Input;

namespace Vellezo.Dorvevan.Dialogue.UI
{
    public class DialoguePlayerValuesDisplaySpawner : MonoBehaviour
    {
        [SerializeField]
        private DialoguePlayerValuesDisplay displayPrefab;

        private IKeyCodeContainer keyCodeContainer;

        private DialoguePlayerValuesDisplay displayConcrete;



        // PUBLIC
        public void InitKeyCodeContainer(IKeyCodeContainer keyCodeContainer)
        {
            this.keyCodeContainer = keyCodeContainer;
        }


        // UNITY
        private void Start()
        {
            if (keyCodeContainer == null) {
                keyCodeContainer = new NullKeyCodeContainer();
            }   
        }

        private void Update()
        {
            // The press is checked first, so if both report true in the same frame only Spawn
            // runs.
            if (keyCodeContainer.IsKeyDown()) {
                Spawn();
            } else if (keyCodeContainer.IsKeyUp()) {
                Extinguish();
            }
        }

        private void Spawn()
        {
            if (displayConcrete == null) {
                displayConcrete = Instantiate(displayPrefab, transform);
            }            
        }

        private void Extinguish()
        {
            if (displayConcrete != null) {
                Destroy(displayConcrete.gameObject);
                displayConcrete = null;
            }
        }

        private void OnValidate()
        {
        }
    }
}
