/*
 * Passes when the score is at or below the threshold, so 11 against 10 fails.
 */
namespace Vellezo.Dorvevan.Common.Evaluators
{
    public class AtMostScoreEvaluator : ScoreEvaluator
    {
        public override bool EvaluateScore(int score, int threshold)
        {
            return score <= threshold;
        }
    }
}
