/*
 * Resolves an attack against a phalanx defender with one hit roll, and the attacker chooses no
 * body part or armor. The helper supplies the roller, the damage already reduced by armor, the
 * fatigue cost, the attacker's stance loss on a miss and the attack sounds. This class only picks
 * a branch and wires each result into a data object that its message wrapper, applier and depictor
 * share. A hit yields damage and reduction figures, and a miss yields a stance loss for the
 * attacker. Both branches charge the fatigue cost and return an ActionOutcome with the same
 * opening message.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Actions.Outcome;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Messages;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Combat.Actions.Specific
{
    /// <summary>
    /// An attack vs a phalanx is effectively an attack against the nearest unit with a general 'hit' chance
    /// </summary>
    public class VsPhalanxAttackSpecificAction : ISpecificAction
    {
        private VsPhalanxAttackActionHelper helper;
        private IAttackMessageContainer attackMessageContainer;

        /// <summary>
        /// The target is fixed at construction, because Act receives only the attacker.
        /// </summary>
        private ICharacter defender;

        public VsPhalanxAttackSpecificAction(VsPhalanxAttackActionHelper helper, IAttackMessageContainer attackMessageContainer, ICharacter defender)
        {
            this.helper = helper;
            this.attackMessageContainer = attackMessageContainer;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter attacker)
        {
            HitRoller roller = helper.MakeHitRoller(attacker, defender);

            IMessageWrapper openingMsgWrapper = new SimpleOpeningMessageWrapper(attacker, attackMessageContainer.Opening);
            IMessageWrapper outcomeMsgWrapper;
            IOutcomeApplier outcomeApplier;
            IOutcomeDepictor outcomeDepictor;

            if (roller.Roll()) //attack hits
            {
                IWeapon weapon = attacker.Inventory.Weapon.HeldWeapon;
                // Damage comes from the helper using only the attacker, so this branch makes no
                // body part or armor selection on the defender.
                ArmorReducedDamage effectiveDamageData = helper.GetDamage(attacker);

                //when attacking a phalanx, the attacker never chooses the body part or the armor
                VsPhalanxAttackSuccessfulData succData = new VsPhalanxAttackSuccessfulData(
                    attacker, defender, effectiveDamageData.EffectiveDamage, effectiveDamageData.EffectiveReduction,
                    helper.GetFatigueCost());

                // The success wrapper receives the armor texts as well as the success texts.
                outcomeMsgWrapper = new VsPhalanxAttackSuccessfulMessageWrapper(
                    attackMessageContainer.Success, attackMessageContainer.Armor, succData);
                outcomeApplier = new VsPhalanxAttackSuccessfulOutcomeApplier(succData);
                outcomeDepictor = new VsPhalanxAttackSuccessfulOutcomeDepictor(succData, helper.AttackSounds);
            }
            else //attack misses
            {
                // On a miss the attacker, not the defender, loses stance, though the defender is
                // still recorded in the data.
                float attackerStanceLoss = helper.GetAttackerStanceLoss();

                StanceLossActionData stanceLossData = new StanceLossActionData(attacker, defender, attackerStanceLoss, helper.GetFatigueCost());

                outcomeMsgWrapper = new VsPhalanxAttackFailureMessageWrapper(attackMessageContainer.Failure, stanceLossData);
                outcomeApplier = new VsPhalanxFailedOutcomeApplier(stanceLossData);
                outcomeDepictor = new VsPhalanxAttackFailedOutcomeDepictor(stanceLossData, helper.AttackSounds);
            }

            return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
