/*
 * Asset with the round counts that shape a rotation: its base length and random spread, the rounds
 * left when the urge message shows, and the fractional increment used when the player keeps
 * fighting.
 */
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Settings
{
    [CreateAssetMenu(fileName = "RoundLimitsSettings", menuName = "Dorvevan/Combat/Settings/RoundLimits")]
    public class RoundLimitsSettings : ScriptableObject, IRoundLimitsSettings
    {
        [SerializeField, TooltipAttribute("Number of rounds in one turn (rotation)")] private int turnLength;
        [SerializeField, TooltipAttribute("Random variation of rounds in one rotation (turnLength +/- this value)")] private int turnLengthVariation;
        [SerializeField, TooltipAttribute("Number of rounds that must be left when an imminent rotation urge message appears")] private int urgeRoundsLeft;
        [SerializeField, Range(0.1f, 1), TooltipAttribute("Every time player refuses to fall back to rest after a rotation, the number of rotations done is incremented by this fraction rather than 1")] 
        private float keepFightingRotationIncrement;

        public int TurnLength => turnLength;
        public int UrgeRoundsLeft => urgeRoundsLeft;

        /// <summary>
        /// Unlike the other values this one can be written at runtime, and because it lives on a
        /// shared ScriptableObject instance the change is seen by everything holding this asset.
        /// </summary>
        public float KeepFightingRotationIncrement { get => keepFightingRotationIncrement; set => keepFightingRotationIncrement = value; }

        public int RollTurnLength(IRandom random)
        {
            // Example: turnLength 10 and variation 2 roll within the 8 to 12 interval; a variation
            // larger than turnLength lets the lower bound go negative.
            return random.RollInterval(turnLength - turnLengthVariation, turnLength + turnLengthVariation);
        }

        private void OnValidate()
        {
        }
    }
}
