/*
 * Base asset for pluggable score-versus-threshold tests; each subclass defines the comparison.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Evaluators
{
    public abstract class ScoreEvaluator : ScriptableObject
    {
        public abstract bool EvaluateScore(int score, int threshold);
    }
}
