/*
 * Resolves a knockdown with a hit roll and, on a hit, an opposed check weighted by the
 * sub-action's defender factor. Success costs only the defender stance. On failure, the data
 * carries two losses: a resisted one for the defender and one for the attacker, so a failed
 * knockdown can also cost the attacker stance. Messages and tuning come from the sub-action, while
 * sounds come from the helper.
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
    /// A knockdown makes the defender lose stance, and the attacker too when it fails
    /// </summary>
    public class KnockdownSpecificAction : ISpecificAction
    {
        private KnockdownActionHelper helper;
        private IKnockdownSubAction subAction;

        private ICharacter defender;

        public KnockdownSpecificAction(KnockdownActionHelper helper, IKnockdownSubAction subAction, ICharacter defender)
        {
            this.helper = helper;
            this.subAction = subAction;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter attacker)
        {
            IResistableActionMessageContainer messageContainer = subAction.MessageContainer;
            HitRoller hitRoller = helper.MakeHitRoller(attacker, defender, subAction.Helper);

            float resistedStanceLoss = 0;
            // Set on both failure paths: from the attacker's resisted loss when the check is lost,
            // and from the plain attacker loss on a miss.
            float attackerResistedStanceLoss = 0;
            IMessageWrapper openingMsgWrapper = new UnaimedOpeningMessageWrapper(attacker, defender, messageContainer.Opening);
            IMessageWrapper outcomeMsgWrapper;
            IOutcomeApplier outcomeApplier;
            IOutcomeDepictor outcomeDepictor;

            if (hitRoller.Roll()) //hits
            {
                // Unlike the feint, this passes only the defender factor from the sub-action's
                // helper.
                OpposedCheckRoller opposedRoller = helper.MakeOpposedCheckRoller(attacker, defender, subAction.Helper.DefenderOpposedCheckFactor);

                if (opposedRoller.Roll()) //succeeds
                {
                    float defenderStanceLoss = helper.GetDefenderStanceLoss(subAction.Helper.VictimStanceLossMultiplier);

                    StanceLossActionData stanceLossData = new StanceLossActionData(attacker, defender, defenderStanceLoss, helper.GetFatigueCost());

                    outcomeMsgWrapper = new KnockdownSuccessfulMessageWrapper(messageContainer.Success, stanceLossData);
                    outcomeApplier = new KnockdownSuccessfulOutcomeApplier(stanceLossData);
                    outcomeDepictor = new KnockdownSuccessfulOutcomeDepictor(stanceLossData, helper.KnockdownSounds);

                    return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
                }
                // When the defender resists a hit, both sides lose stance. The defender's loss
                // uses the multiplier that a success would use.
                resistedStanceLoss = helper.GetDefenderResistedStanceLoss(subAction.Helper.VictimStanceLossMultiplier);
                attackerResistedStanceLoss = helper.GetAttackerResistedStanceLoss();
            }
            else
            {
                // A miss leaves the defender's loss at 0 but still costs the attacker stance,
                // through a different helper method than the resisted case uses.
                attackerResistedStanceLoss = helper.GetAttackerStanceLoss();
            }

            KnockdownFailedData failData = new KnockdownFailedData(attacker, defender, resistedStanceLoss, attackerResistedStanceLoss, helper.GetFatigueCost());

            if (failData.Resisted)
            {
                outcomeMsgWrapper = new KnockdownResistedMessageWrapper(messageContainer.Resist, failData);
            }
            else
            {
                // Unlike the feint, the plain failure wrapper here still receives the failure
                // data.
                outcomeMsgWrapper = new KnockdownFailedMessageWrapper(messageContainer.Failure, failData);
            }

            outcomeApplier = new KnockdownFailedOutcomeApplier(failData);
            outcomeDepictor = new KnockdownFailedOutcomeDepictor(failData, helper.KnockdownSounds);

            return new ActionOutcome(openingMsgWrapper, outcomeMsgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
