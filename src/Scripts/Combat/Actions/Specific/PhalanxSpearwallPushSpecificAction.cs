/*
 * Resolves the phalanx push with the same hit roll followed by an opposed check as the knockdown,
 * and reuses the knockdown message wrappers, appliers and depictors. The helper needs no
 * sub-action, and the attacker's stance loss is fixed at 0 on every failure path. On failure, the
 * failure data decides between the resisted message and the plain failure message.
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

namespace Vellezo.Dorvevan.Combat.Actions.Specific
{
    /// <summary>
    /// The phalanx pushes the defender with its wall of spears, making them lose stance
    /// </summary>
    public class PhalanxSpearwallPushSpecificAction : ISpecificAction
    {
        private PhalanxSpearwallPushActionHelper helper;
        private IResistableActionMessageContainer messageContainer;

        private ICharacter defender;

        public PhalanxSpearwallPushSpecificAction(PhalanxSpearwallPushActionHelper helper, IResistableActionMessageContainer messageContainer, ICharacter defender)
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter attacker)
        {
            HitRoller hitRoller = helper.MakeHitRoller(attacker, defender);

            // Stays 0 when the hit roll misses.
            float resistedStanceLoss = 0;
            IMessageWrapper openingMsgWrapper = new UnaimedOpeningMessageWrapper(attacker, defender, messageContainer.Opening);
            IMessageWrapper outcomeMsgWrapper;
            IOutcomeApplier outcomeApplier;
            IOutcomeDepictor outcomeDepictor;

            if (hitRoller.Roll()) //hits
            {
                OpposedCheckRoller opposedRoller = helper.MakeOpposedCheckRoller(attacker, defender);

                if (opposedRoller.Roll()) //succeeds
                {
                    // Stance loss and fatigue come straight from the helper, with no multiplier
                    // applied.
                    StanceLossActionData stanceLossData = new StanceLossActionData(attacker, defender, helper.GetStanceLoss(), helper.GetFatigueCost());

                    // The knockdown wrappers serve here too, fed with this action's data and
                    // messages.
                    outcomeMsgWrapper = new KnockdownSuccessfulMessageWrapper(messageContainer.Success, stanceLossData);
                    outcomeApplier = new KnockdownSuccessfulOutcomeApplier(stanceLossData);
                    outcomeDepictor = new KnockdownSuccessfulOutcomeDepictor(stanceLossData, helper.Sounds);

                    return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
                }
                // A hit that loses the opposed check still records the helper's resisted stance
                // loss for the defender.
                resistedStanceLoss = helper.GetResistedStanceLoss();
            }

            //the phalanx itself never loses stance
            KnockdownFailedData failData = new KnockdownFailedData(attacker, defender, resistedStanceLoss, 0, helper.GetFatigueCost());

            if (failData.Resisted)
            {
                outcomeMsgWrapper = new KnockdownResistedMessageWrapper(messageContainer.Resist, failData);
            }
            else
            {
                // Unlike the knockdown, the plain failure here uses a wrapper that receives no
                // data.
                outcomeMsgWrapper = new SimpleFailureMessageWrapper(messageContainer.Failure);
            }

            outcomeApplier = new KnockdownFailedOutcomeApplier(failData);
            outcomeDepictor = new KnockdownFailedOutcomeDepictor(failData, helper.Sounds);

            return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
