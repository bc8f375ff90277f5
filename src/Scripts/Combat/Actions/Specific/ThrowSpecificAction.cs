/*
 * Resolves a javelin throw at a defender and returns one of three outcomes: a hit with damage, a
 * broken shield, or an utter miss. The helper is consulted in a fixed order. It first checks
 * whether the throw reaches the target at all, then makes a hit roll. On a hit it picks a body
 * part, finds its covering armor, attempts an armor bypass, checks for a critical and computes
 * final damage. When the hit roll fails, a shield check chooses between the shield outcome and a
 * miss. Both kinds of miss share UtterMissOutcome, and the fatigue cost is taken once up front and
 * passed to every outcome.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Actions.Outcome;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Messages;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Armors.Cover;
using Vellezo.Dorvevan.Equipment.Utils;
using Vellezo.Dorvevan.Equipment.Weapons;


namespace Vellezo.Dorvevan.Combat.Actions.Specific
{
	public class ThrowSpecificAction : ISpecificAction
	{
		private ThrowActionHelper helper;
		private IThrowActionMessageContainer messageContainer;

		private ICharacter defender;

		public ThrowSpecificAction(ThrowActionHelper helper, IThrowActionMessageContainer messageContainer, ICharacter defender)
		{
			this.helper = helper;
			this.messageContainer = messageContainer;
			this.defender = defender;
		}

		public IActionOutcome Act(ICharacter attacker)
		{
			IMessageWrapper openingMsgWrapper = new UnaimedOpeningMessageWrapper(attacker, defender, messageContainer.Opening);
			// The cost is read before any branching so each outcome records the same value.
			int fatigueCost = helper.GetFatigueCost();

			// A throw that does not reach the target skips the hit roll and the shield check
			// entirely.
			if (helper.ThrowOnTarget(attacker) == false)
			{
				return UtterMissOutcome(attacker, openingMsgWrapper, fatigueCost);
			}

			HitRoller roller = helper.MakeHitRoller(attacker, defender);
			if (roller.Roll()) //javelin hits
			{
				// Damage is based on the carried javelin, not on the held weapon.
				IWeapon attackerWeapon = attacker.Inventory.Javelin.CarriedJavelin;
				int basedDamage = helper.GetBaseDamage(attackerWeapon, attacker);
				BodyPartType bp = helper.SelectHitBodyPart(defender, attacker);
				CoveringArmor defenderCovering = helper.GetCoveringArmor(defender, bp);
				// The bypass result chooses between a critical check and armor protection, and the
				// two never both apply.
				ArmorBypassData bypassData = helper.AttemptArmorBypass(defenderCovering.TotalCover, defenderCovering);

				int damageProtection = 0;
				bool isCritical = false;
				// Only a throw that gets past the armor can be critical, and damageProtection then
				// reaches FinalDamage as 0.
				if (bypassData.Bypassed)
				{
					if (helper.IsCritical(attacker))
					{
						isCritical = true;
						basedDamage = helper.CriticalDamage(basedDamage);
					}
				}
				else
				{
					// When the armor is struck instead, protection is worked out from the javelin
					// against the armor piece that was hit, and the throw cannot be critical.
					damageProtection = DamageProtectionCalculator.CalculateDamageProtection(attackerWeapon, bypassData.ArmorHit);
				}

				ArmorReducedDamage effectiveDamageData = helper.FinalDamage(basedDamage, damageProtection, bp);

				ThrowSuccessfulData succData = new ThrowSuccessfulData(
					attacker, defender, bp, bypassData,
					effectiveDamageData.EffectiveDamage, effectiveDamageData.EffectiveReduction,
					fatigueCost, isCritical);

				IMessageWrapper outcomeMsgWrapper = new ThrowSuccessfulMessageWrapper(
					messageContainer.Success, messageContainer.Armor, messageContainer.Critical, succData);

				IOutcomeApplier outcomeApplier = new ThrowSuccessfulOutcomeApplier(succData);
				IOutcomeDepictor outcomeDepictor = new ThrowSuccessfulOutcomeDepictor(succData, helper.ThrowSounds);

				return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
			}
			else if (helper.IsShieldBroken(attacker, defender)) //defender's shield is hit
			{
				ThrowShieldLostData shieldData = new ThrowShieldLostData(attacker, defender, fatigueCost);
				IMessageWrapper outcomeMsgWrapper = new ThrowShieldLostMessageWrapper(messageContainer.ShieldBroken, shieldData);
				IOutcomeApplier outcomeApplier = new ThrowShieldLostOutcomeApplier(shieldData);
				IOutcomeDepictor outcomeDepictor = new ThrowShieldLostOutcomeDepictor(shieldData, helper.ThrowSounds);

				return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
			}
			else
			{
				// A miss that breaks no shield ends exactly like a throw that never reached the
				// target.
				return UtterMissOutcome(attacker, openingMsgWrapper, fatigueCost);
			}
		}

		/// <summary>
		/// Both miss paths share this method, which adds the thrower's stance loss and a possible
		/// approacher to the failure data.
		/// </summary>
		private IActionOutcome UtterMissOutcome(ICharacter attacker, IMessageWrapper openingMsgWrapper, int fatigueCost)
		{
			// CheckDefenderApproach may return null, and the approach flag passed to the data is
			// simply whether it did not.
			ICharacter approacher = helper.CheckDefenderApproach(attacker);
			ThrowFailedData throwFailedData = new ThrowFailedData(attacker, defender, approacher,
				approacher != null, helper.GetThrowerStanceLoss(), fatigueCost);

			ThrowFailedMessageWrapper outcomeMsgWrapper =
				new ThrowFailedMessageWrapper(messageContainer.Failure, messageContainer.FailApproach, throwFailedData);
			ThrowFailedOutcomeApplier outcomeApplier = new ThrowFailedOutcomeApplier(throwFailedData);
			ThrowFailedOutcomeDepictor outcomeDepictor = new ThrowFailedOutcomeDepictor(throwFailedData, helper.ThrowSounds);

			return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
		}
	}
}
