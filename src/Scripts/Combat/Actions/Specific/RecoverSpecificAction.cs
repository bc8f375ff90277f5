/*
 * Resolves a recover attempt with a single roll on the performer and no opponent. Success records
 * the stance regained together with the fatigue cost. Failure records only the fatigue cost, so
 * the attempt is charged either way. Each branch's data is shared by its message wrapper, applier
 * and depictor, and the opening message is built before the roll.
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
    /// Describes a specific Recover action. Recover allows a character to regain their Stance
    /// </summary>
    public class RecoverSpecificAction : ISpecificAction
    {
        private RecoverActionHelper helper;
        private IBasicMessageContainer messageContainer;

        public RecoverSpecificAction(RecoverActionHelper helper, IBasicMessageContainer messageContainer)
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

            // The roll depends only on the performer; unlike the combat actions there is no hit
            // roll or opposed check.
            if (helper.RollRecover(performer))
            {
                // The recovered quantity is computed once here, so the message, applier and
                // depictor all agree on it.
                RecoverSuccessfulData succData = new RecoverSuccessfulData(performer, helper.GetRecoveredStanceQty(performer), helper.GetFatigueCost());

                outcomeMsgWrapper = new RecoverSuccessfulMessageWrapper(messageContainer.Success, succData);
                outcomeApplier = new RecoverSuccessfulOutcomeApplier(succData);
                // The recover depictors are given no sounds, unlike the attack and feint
                // depictors.
                outcomeDepictor = new RecoverSuccessfulOutcomeDepictor(succData);
            }
            else
            {
                FatigueActionData failData = new FatigueActionData(performer, helper.GetFatigueCost());

                outcomeMsgWrapper = new SimpleFailedMessageWrapper(messageContainer.Failure, failData);
                outcomeApplier = new RecoverFailedOutcomeApplier(failData);
                outcomeDepictor = new RecoverFailedOutcomeDepictor(failData);
            }

            return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
