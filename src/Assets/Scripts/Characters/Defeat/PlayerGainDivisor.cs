/*
 * Wraps another gain and reports each numeric value divided by a fixed divisor and rounded up. The
 * values are recomputed on every read, and HiddenScore passes through unchanged.
 */
namespace Vellezo.Dorvevan.Characters.Defeat
{
    public class PlayerGainDivisor : IPlayerGain
    {
        private IPlayerGain baseGain;
        private float divisor;

        public PlayerGainDivisor(IPlayerGain baseGain, float divisor)
        {
            this.baseGain = baseGain;
            this.divisor = divisor;
        }

        public int CommanderOp => PlayerGainApplier.ApplyDivisorToGainValue(baseGain.CommanderOp, divisor);

        public int ComradesOp => PlayerGainApplier.ApplyDivisorToGainValue(baseGain.ComradesOp, divisor);

        public int SuperiorOp => PlayerGainApplier.ApplyDivisorToGainValue(baseGain.SuperiorOp, divisor);

        public bool HiddenScore => baseGain.HiddenScore;

        public int Mood => PlayerGainApplier.ApplyDivisorToGainValue(baseGain.Mood, divisor);

        /// <summary>
        /// Example: with divisor 2, a base Score of 7 reads as ceil(3.5) = 4.
        /// </summary>
        public int Score => PlayerGainApplier.ApplyDivisorToGainValue(baseGain.Score, divisor);
    }
}
