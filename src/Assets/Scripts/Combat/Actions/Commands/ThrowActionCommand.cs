/*
 * Binds a throw against one target into a command. The ThrowSpecificAction is built once in the
 * constructor from the helper, the throw message container and the target, and every Execute
 * passes that same instance to the attacker's Fighter.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.Messages.Containers;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class ThrowActionCommand : IActionCommand
    {
        private ICharacter attacker;
        private ISpecificAction specificAction;

        public ThrowActionCommand(ThrowActionHelper helper, IThrowActionMessageContainer throwMessageContainer,
            ICharacter attacker, ICharacter target)
        {
            this.attacker = attacker;
            specificAction = new ThrowSpecificAction(helper, throwMessageContainer, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
