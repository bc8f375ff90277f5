using UnityEngine;
using Vellezo.Dorvevan.Lull.Exercise.Executors;

namespace Vellezo.Dorvevan.Characters.Training
{
    /// <summary>
    /// Returns a constant, so every call gives the same coefficient whatever the state.
    /// </summary>
    public class NullTrainingFocusReader : ITrainingFocusReader
    {
        public float GetFocusCoefficient()
        {
            // if coefficient is equal to 1f the focus indicator will have no effect;
            return 1f;
        }

    }
}
