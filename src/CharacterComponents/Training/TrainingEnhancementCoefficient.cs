/*
 * Asset holding one multiplier, limited to 1–2 in the inspector, that TrainingEnhancer returns
 * when the player has the matching enhancement.
 */
namespace Vellezo.Dorvevan.Characters.Training
{
    using UnityEngine;

    public class TrainingEnhancementCoefficient : ScriptableObject
    {
        [SerializeField, Range(1f, 2f)]
        private float coefficient;

        public float Coefficient => this.coefficient;

        private void OnValidate()
        {
        }
    }
}
