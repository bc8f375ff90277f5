/*
 * Binds a spearwall push against one target into a command. The PhalanxSpearwallPushSpecificAction
 * is made once in the constructor from the helper, the resistable-action message container and the
 * target, and each Execute passes that instance to the attacker's Fighter to perform.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.Messages.Containers;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class PhalanxSpearwallPushActionCommand : IActionCommand
    {
        private ICharacter attacker;
        private ISpecificAction specificAction;

        public PhalanxSpearwallPushActionCommand(PhalanxSpearwallPushActionHelper helper,
            IResistableActionMessageContainer spearwallPushMessageContainer, ICharacter attacker, ICharacter target)
        {
            this.attacker = attacker;
            specificAction = new PhalanxSpearwallPushSpecificAction(helper, spearwallPushMessageContainer, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
