using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Idle
{
    [CreateAssetMenu(fileName = "IntellectGameOutcomeRoller", menuName = "Dorvevan/Lull/Idle/IntellectGameOutcomeRoller")]
    public class IntellectGameOutcomeRoller : ScriptableObject
    {
        [SerializeField][Tooltip("Intellect check difficulty for the positive outcome")]
        private int intellectReq;
        [SerializeField][Tooltip("Gain on intellect check success")]
        private int gainOnSuccess;
        [SerializeField][Tooltip("Loss on intellect check failure")]
        private int lossOnFailure;

        [Space(10)]
        [SerializeField]
        private NonCombatChecker checker;

        public int Roll(IPlayer player, IRandom random)
        {
            bool winCondition = checker.Check(player.Attributes.Intellect, intellectReq, player.Stats, random);
            return winCondition ? gainOnSuccess : lossOnFailure;
        }

        void OnValidation()
        {
#if UNITY_EDITOR
            if (gainOnSuccess < 0)
            {
                Debug.LogError("Gain on success must be greater than 0");
            }

            if (lossOnFailure > 0)
            {
                Debug.LogError("Loss on failure must be lower than 0");
            }
#endif
        }
    }
}
