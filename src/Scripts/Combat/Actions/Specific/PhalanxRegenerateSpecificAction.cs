/*
 * Builds a regeneration outcome with no roll, so every call takes the success path. The helper's
 * regenerate quantity and cooldown go into one data object shared by the message wrapper, applier
 * and depictor, so all three report the same amounts.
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
    /// The phalanx replaces its wounded men: it regains health, then has to wait for a cooldown
    /// </summary>
    public class PhalanxRegenerateSpecificAction : ISpecificAction
    {
        private PhalanxRegenerateActionHelper helper;
        private IBasicMessageContainer messageContainer;

        public PhalanxRegenerateSpecificAction(PhalanxRegenerateActionHelper helper, IBasicMessageContainer messageContainer)
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
        }

        public IActionOutcome Act(ICharacter performer)
        {
            IMessageWrapper openingMsgWrapper = new SimpleOpeningMessageWrapper(performer, messageContainer.Opening);

            // RegenerateQuantity is called once per Act and Cooldown is read as a property. Both
            // are captured into the data here.
            HealthRecoveryData data = new HealthRecoveryData(performer, helper.RegenerateQuantity(), helper.Cooldown);

            IMessageWrapper outcomeMsgWrapper = new HealthRecoveryMessageWrapper(messageContainer.Success, data);
            IOutcomeApplier outcomeApplier = new HealthRecoveryOutcomeApplier(data);
            // There is no failure branch, so the container's Failure message is never used by this
            // action.
            IOutcomeDepictor outcomeDepictor = new HealthRecoveryOutcomeDepictor(data, helper.Sound);

            return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
