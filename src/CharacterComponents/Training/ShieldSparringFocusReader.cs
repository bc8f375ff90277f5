/*
 * Adapts the sparring focus source to the executor's focus reader contract by reporting only its
 * shield coefficient.
 */
using Vellezo.Dorvevan.Lull.Exercise.Executors;

namespace Vellezo.Dorvevan.Characters.Training
{
    public class ShieldSparringFocusReader : ITrainingFocusReader
    {
        private ISparringFocus sparringFocus;

        public ShieldSparringFocusReader(ISparringFocus sparringFocus) => this.sparringFocus = sparringFocus;

        public float GetFocusCoefficient() => this.sparringFocus.GetShieldFocusCoefficient();
    }
}
