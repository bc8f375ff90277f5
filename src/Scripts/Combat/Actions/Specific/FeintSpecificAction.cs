/*
 * Resolves a feint in two rolls: a hit roll, then an opposed check between performer and defender.
 * The defender takes the full stance loss only when both rolls succeed. A hit that loses the check
 * records a resisted loss instead, and a miss records none. Both the messages and the tuning
 * helper come from the sub-action, so feint variants differ only by the sub-action passed in.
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
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions;
using Vellezo.Dorvevan.Combat.Messages.Containers;

namespace Vellezo.Dorvevan.Combat.Actions.Specific
{
    /// <summary>
    /// A feint makes the defender lose stance
    /// </summary>
    public class FeintSpecificAction : ISpecificAction
    {
        private FeintActionHelper helper;
        private IFeintSubAction subAction;

        private ICharacter defender;

        public FeintSpecificAction(FeintActionHelper helper, IFeintSubAction subAction, ICharacter defender)
        {
            this.helper = helper;
            this.subAction = subAction;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter performer)
        {
            IResistableActionMessageContainer messageContainer = subAction.MessageContainer;
            HitRoller hitRoller = helper.MakeHitRoller(performer, defender, subAction.Helper);

            // Left at 0 when the hit roll misses.
            float resistedStanceLoss = 0;
            IMessageWrapper openingMsgWrapper = new UnaimedOpeningMessageWrapper(performer, defender, messageContainer.Opening);
            IMessageWrapper outcomeMsgWrapper;
            IOutcomeApplier outcomeApplier;
            IOutcomeDepictor outcomeDepictor;

            if (hitRoller.Roll()) //hits
            {
                // Built only after a hit, so the opposed check is rolled only for hits.
                OpposedCheckRoller contestRoller = helper.MakeOpposedCheckRoller(performer, defender, subAction.Helper);

                if (contestRoller.Roll()) //successful
                {
                    float defenderStanceLoss = helper.GetDefenderStanceLoss(subAction.Helper.StanceLossMultiplier);

                    StanceLossActionData stanceLossData = new StanceLossActionData(performer, defender, defenderStanceLoss, helper.GetFatigueCost());

                    outcomeMsgWrapper = new FeintSuccessfulMessageWrapper(messageContainer.Success, stanceLossData);
                    outcomeApplier = new FeintSuccessfulOutcomeApplier(stanceLossData);
                    outcomeDepictor = new FeintSuccessfulOutcomeDepictor(stanceLossData, helper.FeintSounds);

                    // The early return means the failure code below runs only when one of the
                    // rolls failed.
                    return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
                }
                // A hit that loses the opposed check still gives the defender a resisted stance
                // loss, using the same multiplier as a success.
                resistedStanceLoss = helper.GetResistedStanceLoss(subAction.Helper.StanceLossMultiplier);
            }

            FeintFailedData failData = new FeintFailedData(performer, defender, resistedStanceLoss, helper.GetFatigueCost());

            // The failure data picks the message. The plain failure wrapper gets no data, while
            // the applier and depictor receive it on either path.
            if (failData.Resisted)
            {
                outcomeMsgWrapper = new FeintResistedMessageWrapper(messageContainer.Resist, failData);
            }
            else
            {
                outcomeMsgWrapper = new SimpleFailureMessageWrapper(messageContainer.Failure);
            }

            outcomeApplier = new FeintFailedOutcomeApplier(failData);
            outcomeDepictor = new FeintFailedOutcomeDepictor(failData, helper.FeintSounds);

            return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
