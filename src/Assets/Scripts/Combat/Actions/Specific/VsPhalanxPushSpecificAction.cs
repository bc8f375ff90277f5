/*
 * Resolves a push against a phalanx as a knockdown attempt on the given defender, using a hit roll
 * and, after a hit, an opposed check. Success on both returns at once with a stance loss for the
 * defender. The failure path is shared but carries two stance-loss figures that depend on how it
 * was reached. A miss sets only the attacker's loss from GetAttackerStanceLoss. A lost opposed
 * check sets both the defender's and the attacker's resisted losses. The Resisted flag of
 * KnockdownFailedData then picks the resisted or the failed message, and one applier and one
 * depictor serve both cases.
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
using Vellezo.Dorvevan.Equipment.Armors;

namespace Vellezo.Dorvevan.Combat.Actions.Specific
{
    /// <summary>
    /// A Push against a phalanx is just a Push against the nearest unit
    /// </summary>
    public class VsPhalanxPushSpecificAction : ISpecificAction
    {
        private VsPhalanxPushActionHelper helper;
        private IResistableActionMessageContainer messageContainer;

        private ICharacter defender;

        public VsPhalanxPushSpecificAction(VsPhalanxPushActionHelper helper, IResistableActionMessageContainer messageContainer, ICharacter defender)
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter attacker)
        {
            HitRoller hitRoller = helper.MakeHitRoller(attacker, defender);

            // Both losses default to 0, and which of them the helper fills depends on whether the
            // hit roll or the opposed check failed.
            float resistedStanceLoss = 0;
            float attackerResistedStanceLoss = 0;
            IMessageWrapper openingMsgWrapper = new SimpleOpeningMessageWrapper(attacker, messageContainer.Opening);
            IMessageWrapper outcomeMsgWrapper;
            IOutcomeApplier outcomeApplier;
            IOutcomeDepictor outcomeDepictor;

            if (hitRoller.Roll()) //hits
            {
                OpposedCheckRoller opposedRoller = helper.MakeOpposedCheckRoller(attacker, defender);

                if (opposedRoller.Roll()) //succeeds
                {
                    float defenderStanceLoss = helper.GetDefenderStanceLoss();

                    StanceLossActionData stanceLossData = new StanceLossActionData(attacker, defender, defenderStanceLoss, helper.GetFatigueCost());

                    outcomeMsgWrapper = new KnockdownSuccessfulMessageWrapper(messageContainer.Success, stanceLossData);
                    outcomeApplier = new KnockdownSuccessfulOutcomeApplier(stanceLossData);
                    outcomeDepictor = new KnockdownSuccessfulOutcomeDepictor(stanceLossData, helper.Sounds);

                    return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
                }
                // A resisted push costs stance on both sides, so both values come from the helper
                // here.
                resistedStanceLoss = helper.GetDefenderResistedStanceLoss();
                attackerResistedStanceLoss = helper.GetAttackerResistedStanceLoss();
            }
            else
            {
                // A miss takes the attacker's loss from a different helper method than a resisted
                // push does, and the defender's loss stays 0.
                attackerResistedStanceLoss = helper.GetAttackerStanceLoss();
            }

            KnockdownFailedData failData = new KnockdownFailedData(attacker, defender, resistedStanceLoss, attackerResistedStanceLoss, helper.GetFatigueCost());

            if (failData.Resisted)
            {
                outcomeMsgWrapper = new KnockdownResistedMessageWrapper(messageContainer.Resist, failData);
            }
            else
            {
                // Unlike the decoy, the plain failure message is also given the fail data, which
                // holds the attacker's stance loss from a miss.
                outcomeMsgWrapper = new KnockdownFailedMessageWrapper(messageContainer.Failure, failData);
            }

            outcomeApplier = new KnockdownFailedOutcomeApplier(failData);
            outcomeDepictor = new KnockdownFailedOutcomeDepictor(failData, helper.Sounds);

            return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
