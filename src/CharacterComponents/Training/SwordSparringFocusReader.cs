/*
 * Adapts the sparring focus source to the executor's focus reader contract by reporting only its
 * sword coefficient, the counterpart of the shield reader.
 */
using Vellezo.Dorvevan.Lull.Exercise.Executors;

namespace Vellezo.Dorvevan.Characters.Training
{
    public class SwordSparringFocusReader : ITrainingFocusReader
    {
        private ISparringFocus sparringFocus;

        public SwordSparringFocusReader(ISparringFocus sparringFocus) => this.sparringFocus = sparringFocus;

        public float GetFocusCoefficient() => this.sparringFocus.GetSwordFocusCoefficient();
    }
}
