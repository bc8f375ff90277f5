/*
 * Builds the outcome of a Respite action for one performer. A single helper roll picks a success
 * or a failure branch, and each branch creates one data object that its message wrapper, outcome
 * applier and outcome depictor all share. The opening message is made before the roll and is the
 * same in both branches. Act packages these pieces into an ActionOutcome for the caller.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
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
    /// Describes a specific Respite action. Respite allows a character to reduce their Fatigue
    /// </summary>
    public class RespiteSpecificAction : ISpecificAction
    {
        private RespiteActionHelper helper;
        private IBasicMessageContainer messageContainer;

        public RespiteSpecificAction(RespiteActionHelper helper, IBasicMessageContainer messageContainer)
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
        }

        public IActionOutcome Act(ICharacter performer)
        {
            IMessageWrapper openingMsgWrapper = new SimpleOpeningMessageWrapper(performer, messageContainer.Opening);
            IMessageWrapper outcomeMsgWrapper;
            IOutcomeApplier outcomeApplier;
            IOutcomeDepictor outcomeDepictor;

            // RollRespite is read once, so every part of the outcome agrees on whether the respite
            // succeeded.
            if (helper.RollRespite(performer))
            {
                RespiteSuccessfulData succData = new RespiteSuccessfulData(performer);

                outcomeMsgWrapper = new RespiteSuccessfulMessageWrapper(messageContainer.Success, succData);
                outcomeApplier = new RespiteSuccessfulOutcomeApplier(succData);
                outcomeDepictor = new RespiteSuccessfulOutcomeDepictor(succData);
            }
            else
            {
                // On failure the data is built with 0 as its numeric argument, so the failure path
                // records no amount alongside the performer.
                FatigueActionData failData = new FatigueActionData(performer, 0);

                outcomeMsgWrapper = new SimpleFailedMessageWrapper(messageContainer.Failure, failData);
                outcomeApplier = new RespiteFailedOutcomeApplier(failData);
                outcomeDepictor = new RespiteFailedOutcomeDepictor(failData);
            }

            return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
