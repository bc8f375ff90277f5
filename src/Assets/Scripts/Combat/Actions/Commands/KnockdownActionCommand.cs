/*
 * Binds a knockdown attempt against one target, with its chosen sub-action, into a command. The
 * constructor builds the KnockdownSpecificAction once from the helper, sub-action and target, and
 * each Execute passes that same instance to the attacker's Fighter.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions;
using Vellezo.Dorvevan.Combat.Messages.Containers;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class KnockdownActionCommand : IActionCommand
    {
        private ISpecificAction specificAction;
        private ICharacter attacker;

        public KnockdownActionCommand(KnockdownActionHelper helper, ICharacter attacker, ICharacter target, IKnockdownSubAction subAction)
        {
            this.attacker = attacker;
            specificAction = new KnockdownSpecificAction(helper, subAction, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
