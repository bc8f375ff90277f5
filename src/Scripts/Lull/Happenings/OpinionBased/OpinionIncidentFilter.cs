using System;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Common.Evaluators;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings.OpinionBased
{
    /// <summary>
    /// Contains one opinion incident and conditions for it to trigger.
    /// </summary>
    [CreateAssetMenu(fileName = "OpinionIncidentFilter", menuName = "Dorvevan/Happenings/OpinionIncident/Filter")]
    public class OpinionIncidentFilter : ScriptableObject
    {
        [SerializeField, Tooltip("Basic probability coefficient of this incident appening at each turn. The real probability will depend on the opinion score, too"), Range(0, 1)]
        private float frequency;
        
        [SerializeField, Tooltip("Evaluates the opinion score either as a positive or negative requirement")]
        private ScoreEvaluator opinionEvaluator;

        [SerializeField]
        private OpinionType opinionType;

        [SerializeField, Tooltip("Depending on reqType, this is the opinion value starting from which the incident can happen")]
        private int opinionThreshold;

        [SerializeField]
        private RankRequirement rank;

        [SerializeField]
        private OpinionIncident incident;

        /// <summary>
        /// Tries to select the opinion incident based on the parameters set for this filter.
        /// </summary>
        /// <param name="playerRank"> Current player rank.</param>
        /// <param name="playerOpinions">Players opinions about relevant people.</param>
        /// <param name="random">Service used to determine if the selection is successful or not.</param>
        /// <returns>The Opinion Incident of this filter, if it satisfies both requirements and probability. null otherwise.</returns>
        public OpinionIncident TryToSelect(int playerRank, Opinions playerOpinions, IRandom random)
        {
            // Rank is checked first, so the opinion is read and evaluated only for eligible ranks.
            if (rank.IsSatisfied(playerRank))
            {
                int opinion = ReadOpinion(playerOpinions);
                // The evaluator decides whether the score must lie above or below the threshold.
                if (opinionEvaluator.EvaluateScore(opinion, opinionThreshold))
                {
                    // Each opinion corresponds to a different opinion incident, so we try only once per session for each
                    // Also, the probability change depending on the opinion score: lower score = higher chance
                    Debug.Log("Opinion Incident Filter " + name + " Chance: " + frequency * ((float)Mathf.Abs(opinion) / Opinion.Max));
                    // Chance scales with the score's distance from zero in either direction:
                    // frequency 0.5 and a score of half Opinion.Max give a roll of 0.25.
                    if (random.Roll(frequency * ((float)Mathf.Abs(opinion) / Opinion.Max)))
                    {
                        return incident;
                    }
                }
            }

            // Null means no incident this time, and the selector skips it.
            return null;
        }

        private int ReadOpinion(Opinions opinions)
        {
            switch (opinionType)
            {
                case OpinionType.Comrades:
                    return opinions.Comrades.Score;
                case OpinionType.Superior:
                    return opinions.Superior.Score;
                case OpinionType.Commander:
                    return opinions.Commander.Score;
                default:
                    // Every OpinionType value must be handled here, or selection throws.
                    throw new ArgumentOutOfRangeException("Unknown opinion type in opinion incident filter");
            }
        }

        private void OnValidate()
        {
        }
    }
}
