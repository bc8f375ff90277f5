/*
 * Resolves a decoy against a phalanx as a feint on the given defender, using two rolls: a hit roll
 * and then, only after a hit, an opposed check between performer and defender. Winning both
 * returns at once with a stance loss for the defender. Every other path falls through to one
 * shared failure block. There the stance loss stays 0 after a missed hit roll and takes the
 * helper's resisted value after a lost opposed check. The Resisted flag of FeintFailedData alone
 * chooses the message, and the same applier and depictor serve both failures.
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
    /// A Decoy against a phalanx is effectively a feint against the nearest unit
    /// </summary>
    public class VsPhalanxDecoySpecificAction : ISpecificAction
    {
        private VsPhalanxDecoyActionHelper helper;
        private IResistableActionMessageContainer messageContainer;

        private ICharacter defender;

        public VsPhalanxDecoySpecificAction(VsPhalanxDecoyActionHelper helper, IResistableActionMessageContainer messageContainer, ICharacter defender)
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter performer)
        {
            HitRoller hitRoller = helper.MakeHitRoller(performer, defender);

            // This stays 0 when the hit roll misses, and only a lost opposed check sets it before
            // the shared failure data is built.
            float resistedStanceLoss = 0;
            IMessageWrapper openingMsgWrapper = new SimpleOpeningMessageWrapper(performer, messageContainer.Opening);
            IMessageWrapper outcomeMsgWrapper;
            IOutcomeApplier outcomeApplier;
            IOutcomeDepictor outcomeDepictor;

            if (hitRoller.Roll()) //hits
            {
                // The opposed check is made only after a hit, so a miss never consults the
                // defender's resistance.
                OpposedCheckRoller contestRoller = helper.MakeOpposedCheckRoller(performer, defender);

                if (contestRoller.Roll()) //successful
                {
                    float defenderStanceLoss = helper.GetDefenderStanceLoss();

                    StanceLossActionData stanceLossData = new StanceLossActionData(performer, defender, defenderStanceLoss, helper.GetFatigueCost());

                    outcomeMsgWrapper = new FeintSuccessfulMessageWrapper(messageContainer.Success, stanceLossData);
                    outcomeApplier = new FeintSuccessfulOutcomeApplier(stanceLossData);
                    outcomeDepictor = new FeintSuccessfulOutcomeDepictor(stanceLossData, helper.Sounds);

                    // Returning early keeps the success outcome out of the failure block below.
                    return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
                }
                resistedStanceLoss = helper.GetResistedStanceLoss();
            }

            FeintFailedData failData = new FeintFailedData(performer, defender, resistedStanceLoss, helper.GetFatigueCost());

            if (failData.Resisted)
            {
                outcomeMsgWrapper = new FeintResistedMessageWrapper(messageContainer.Resist, failData);
            }
            else
            {
                // A plain failure message is built from the failure texts alone, without the fail
                // data.
                outcomeMsgWrapper = new SimpleFailureMessageWrapper(messageContainer.Failure);
            }

            outcomeApplier = new FeintFailedOutcomeApplier(failData);
            outcomeDepictor = new FeintFailedOutcomeDepictor(failData, helper.Sounds);

            return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
