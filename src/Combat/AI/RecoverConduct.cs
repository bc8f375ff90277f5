/*
 * Turns the AI's own stance into a weight for a Recover action, rising with the cube of the
 * missing stance. When the AI already out-stances every opponent, the weight is damped.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.AI
{
    [CreateAssetMenu(
            fileName = "RecoverConduct",
            menuName = "Dorvevan/Combat/AI/RecoverConduct")
    ]
    public class RecoverConduct : ScriptableObject
    {
        [SerializeField]
        [Tooltip("At this stance, the unmodified weight assigned to the recovery action will be 1")]
        float weightOneStance = default;

        [SerializeField]
        [Tooltip("In case the AI has the highest stance compared to its opponents, this value will be multiplied by the lowest opponent stance in order to obtain the weight coefficient")]
        [Range(0f, 1f)]
        float lowestStanceMultiplier = default;

        [SerializeField]
        [Tooltip("When its own Stance is below this value, the opponents' Stance is ignored when the AI decides if a Recover action is necessary")]
        float stanceToIgnoreOpponents = default;

        public float GetWeight(float stance, float highestOpponentStance, float lowestOpponentStance)
        {
            var weight = GetWeight(stance);

            // With a base weight of 1, a lowest opponent stance of 0.4 and a multiplier of 0.5,
            // the weight drops to 0.2. Below stanceToIgnoreOpponents this damping is skipped.
            if (stance >= stanceToIgnoreOpponents && stance > highestOpponentStance)
                weight *= lowestOpponentStance * lowestStanceMultiplier;

            return weight;
        }

        public float GetWeight(float stance)
        {
            var diff = 1f - stance;
            // The scaling makes weightOneStance yield exactly 1. With weightOneStance 0.5, a
            // stance of 0 gives 100³/50³ = 8, and a stance of 0.75 gives 25³/50³ = 0.125.
            return Mathf.Pow(diff * 100f, 3) / Mathf.Pow((1f - weightOneStance) * 100f, 3);
        }

        void OnValidate()
        {
        }
    }
}
