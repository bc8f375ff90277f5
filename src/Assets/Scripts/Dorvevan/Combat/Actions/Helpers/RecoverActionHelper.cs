/*
 * Decides whether a character recovers stance in combat and how much it regains. RecoverChance
 * returns 1 outright when the performer was not attacked since its last action. Otherwise the
 * RecoverCalculator weighs Coordination times the enclose-exempt coefficient, fatigue level, mood
 * and the count of consecutive failed recovers. RollRecover feeds that chance to the action's
 * random generator.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Attributes;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "RecoverActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/Recover")]
    public class RecoverActionHelper : ActionHelper
    {
		#region Public API
		public float RecoverChance(ICharacter performer)
        {
			if(!performer.Fighter.WasAttackedSinceLastAction)
			{
				return 1f;
			}

			return recoverCalculator.Chance(
					RecoveryBaseValue(performer) * GetEncloseExemptCoefficient(performer),
					performer.Stats.GetFatigueLevel(),
					performer.Stats.Mood,
					performer.Fighter.RecoverCounter.ConsecutiveRecoversFailed);
        }

		public bool RollRecover(ICharacter performer)
		{
			return GetRandomGenerator().Roll(RecoverChance(performer));
		}

        public float GetRecoveredStanceQty(ICharacter performer)
        {
            // The quantity uses raw Coordination, without the enclose-exempt coefficient that the
            // chance applies.
            return recoverCalculator.RecoverQuantity(RecoveryBaseValue(performer));
        }

        public float GetEncloseExemptCoefficient(ICharacter performer)
        {
            // The penalty applies only when the character is under the enclosed-exempt penalty and
            // its own side is not enclosed; in every other case the coefficient of 1 leaves the
            // base value unchanged.
            return performer.Fighter.IsUnderEnclosedExemptPenalty && !performer.Fighter.Side.Enclosed
                ? mainSettings.SpatialSettings.EnclosedExemptRecoverPenalty
                : 1f;
        }

		public int GetFatigueCost()
		{
			return mainSettings.FatigueCostSettings.Recover;
		}

		private float RecoveryBaseValue(ICharacter performer)
		{
			return performer.Attributes.Coordination;
		}
        #endregion

        #region Members
        [SerializeField] private RecoverCalculator recoverCalculator;
		#endregion
	}
}
