/*
 * Binds a feint against one target, with its chosen sub-action, into a command. The
 * FeintSpecificAction is built once in the constructor, and every Execute passes that same
 * instance to the attacker's Fighter to perform.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class FeintActionCommand : IActionCommand
    {
        private ISpecificAction specificAction;
        private ICharacter attacker;

        public FeintActionCommand(FeintActionHelper helper, ICharacter attacker, ICharacter target, IFeintSubAction subAction)
        {
            this.attacker = attacker;
            specificAction = new FeintSpecificAction(helper, subAction, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
