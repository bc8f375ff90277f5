/*
 * Asset listing ambush narrations; PlayAmbush starts one of them chosen by a random roll.
 */
using UnityEngine;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Foraging.Ambushes
{
    [CreateAssetMenu(fileName = "AmbushSet", menuName = "Dorvevan/Foraging/AmbushSet")]
    public class AmbushSet : ScriptableObject
    {
        [SerializeField]
        private Narration[] ambushNarrations;

        public void PlayAmbush(IRandom random)
        {
            // The roll spans 0 to Length − 1 because the result is used directly as an array
            // index.
            Narration narration = ambushNarrations[random.RollInterval(0, ambushNarrations.Length - 1)];
            narration.StartNarration();
        }

        private void OnValidate()
        {
        }
    }
}
