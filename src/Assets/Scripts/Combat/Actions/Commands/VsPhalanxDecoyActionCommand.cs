/*
 * Binds a decoy action against a phalanx target into a command. The VsPhalanxDecoySpecificAction
 * is built once in the constructor from the helper, the resistable-action message container and
 * the target, and every Execute passes it to the attacker's Fighter.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.Messages.Containers;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class VsPhalanxDecoyActionCommand : IActionCommand
    {
        private ICharacter attacker;
        private ISpecificAction specificAction;

        public VsPhalanxDecoyActionCommand(VsPhalanxDecoyActionHelper helper,
            IResistableActionMessageContainer decoyMessageContainer, ICharacter attacker, ICharacter target)
        {
            this.attacker = attacker;
            specificAction = new VsPhalanxDecoySpecificAction(helper, decoyMessageContainer, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
