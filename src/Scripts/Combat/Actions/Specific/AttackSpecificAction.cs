/*
 * Resolves one aimed attack into an outcome. A hit roll picks between a success branch and a
 * failure branch, and each branch builds one data object that its message wrapper, applier and
 * depictor share. The opening message and the fatigue cost are fixed before the roll, so both
 * branches report the same values. The returned ActionOutcome bundles these parts, but nothing
 * here applies or depicts them.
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
using Vellezo.Dorvevan.Equipment.Armors.Cover;
using Vellezo.Dorvevan.Equipment.Utils;
using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Combat.Actions.Specific
{
    /// <summary>
    /// An attack aimed at a body part of the defender
    /// </summary>
    public class AttackSpecificAction : ISpecificAction
    {
        private AttackActionHelper helper;
        private IAttackMessageContainer messageContainer;

        private ICharacter defender;
        private BodyPartType bpTarget;

        public AttackSpecificAction(AttackActionHelper helper, IAttackMessageContainer messageContainer, ICharacter defender, BodyPartType bpTarget)
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
            this.defender = defender;
            this.bpTarget = bpTarget;
        }

        /// <summary>
        /// Read both when the hit roller is made and when armor cover is computed, so it must be
        /// set before Act.
        /// </summary>
        public bool IsSoftSpotStrike { get; set; }

        public IActionOutcome Act(ICharacter attacker)
        {
            HitRoller roller = helper.MakeHitRoller(attacker, defender, bpTarget, IsSoftSpotStrike);

            IMessageWrapper openingMsgWrapper = new AimedOpeningMessageWrapper(attacker, defender, bpTarget, messageContainer.Opening);
            IMessageWrapper outcomeMsgWrapper;
            IOutcomeApplier outcomeApplier;
            IOutcomeDepictor outcomeDepictor;
            // Fetched once here, so both branches carry the same fatigue cost.
            int fatigueCost = helper.GetFatigueCost();

            if (roller.Roll()) //attack hits
            {
                IWeapon attackerWeapon = attacker.Inventory.Weapon.HeldWeapon;
                int baseDamage = helper.GetBaseDamage(attacker);
                CoveringArmor defenderCovering = helper.GetCoveringArmor(defender, bpTarget);
                // The real cover is adjusted for the attacker and for a soft spot strike. The
                // bypass attempt then uses it to decide whether the armor counts at all.
                float realCover = helper.ArmorRealCover(attacker, defenderCovering, IsSoftSpotStrike);
                ArmorBypassData bypassData = helper.AttemptArmorBypass(realCover, defenderCovering);

                // Stays zero when the armor is bypassed, so all of the base damage reaches
                // FinalDamage. For example, base damage 10 with the armor bypassed becomes
                // FinalDamage(10, 0, bpTarget).
                int damageProtection = 0;
                if (!bypassData.Bypassed)
                {
                    damageProtection = DamageProtectionCalculator.CalculateDamageProtection(attackerWeapon, bypassData.ArmorHit);
                }

                // Yields both the effective damage and the reduction, which the success data
                // stores as two separate values.
                ArmorReducedDamage effectiveDamageData = helper.FinalDamage(baseDamage, damageProtection, bpTarget);

                AttackSuccessfulData succData = new AttackSuccessfulData(
                    attacker, defender, bpTarget, bypassData,
                    effectiveDamageData.EffectiveDamage, effectiveDamageData.EffectiveReduction, fatigueCost);

                outcomeMsgWrapper = new AttackSuccessfulMessageWrapper(messageContainer.Success, messageContainer.Armor, succData);
                outcomeApplier = new AttackSuccessfulOutcomeApplier(succData);
                outcomeDepictor = new AttackSuccessfulOutcomeDepictor(succData, helper.AttackSounds);
            }
            else //attack misses
            {
                // A miss computes no damage. Instead it records a stance loss for the attacker,
                // taken from the helper.
                AttackFailedData failData = new AttackFailedData(attacker, defender, bpTarget, helper.GetAttackerStanceLoss(), fatigueCost);

                outcomeMsgWrapper = new AttackFailedMessageWrapper(messageContainer.Failure, failData);
                outcomeApplier = new AttackFailedOutcomeApplier(failData);
                outcomeDepictor = new AttackFailedOutcomeDepictor(failData, helper.AttackSounds);
            }

            return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
