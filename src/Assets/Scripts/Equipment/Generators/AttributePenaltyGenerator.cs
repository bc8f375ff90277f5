/*
 * Lowers an armor's attribute penalty by repeated chance rolls, each success removing one point,
 * until a roll fails or the floor minPenalty is reached.
 */
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Generators {
    [CreateAssetMenu(fileName = "AttributePenaltyGenerator", menuName = "Dorvevan/Equipment/Generators/AttributePenalties")]
    public class AttributePenaltyGenerator : ScriptableObject {
        [SerializeField]
        [Tooltip("The penalty will never be below this value")]
        private int minPenalty;

        [SerializeField]
        [Tooltip("Rarity of a single point penalty reduction. A reduction attempt will be repeated until either it fails or the minPenalty is reached")]
        private int reductionRarity;

        public int RollPenalty(int basePenaltyVal, IRandom random) {
            // The floor is checked before rolling, so a base already at or below minPenalty is
            // returned unchanged with no roll. Base 3, floor 1: a success gives 2, a failure stops
            // with 2.
            for (; basePenaltyVal > minPenalty && random.RollOneToN(reductionRarity); basePenaltyVal--) { }
            return basePenaltyVal;
        }
    } 
}
