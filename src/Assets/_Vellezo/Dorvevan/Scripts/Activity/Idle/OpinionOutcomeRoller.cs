using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Idle
{
    [CreateAssetMenu(fileName = "OpinionOutcomeRoller", menuName = "Dorvevan/Lull/Idle/OpinionOutcomeRoller")]
    public class OpinionOutcomeRoller : ScriptableObject
    {
        [SerializeField][Tooltip("Charisma interval check lower bound")]
        private int charismaLow;
        [SerializeField][Tooltip("Charisma interval check average value")]
        private int charismaAvg;
        [SerializeField][Tooltip("Charisma interval check upper bound")]
        private int charismaHigh;
        [Space(10)]
        [SerializeField][Tooltip("Opinion outcome penalty in case of charisma failure")]
        private int charismaFailureOutcomePenalty;
        [Space(10)]
        [SerializeField][Tooltip("Opinion variation lower bound")]
        private int opinionMin;
        [SerializeField][Tooltip("Opinion variation upper bound")]
        private int opinionMax;

        [Space(10)]
        [SerializeField]
        private NonCombatChecker checker;

        public int Roll(IPlayer player, IRandom random)
        {
            int opinionVariation = random.RollInterval(opinionMin, opinionMax);
            
            bool charismaCheckSuccess = checker.IntervalCheck(player.Attributes.Charisma, charismaLow, charismaAvg,
                                                            charismaHigh, player.Stats, random);
            if (!charismaCheckSuccess)
            {
                opinionVariation += charismaFailureOutcomePenalty;
            }

            return opinionVariation;
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (opinionMin > opinionMax)
            {
                Debug.LogError("Opinion min must be lower than opinion max.");
            }
#endif
        }
    }
}
