/*
 * Binds a recover action for one performer into a command; being internal, it can only be created
 * within its own assembly. The RecoverSpecificAction takes no target and is built once in the
 * constructor, and each Execute gives that instance to the performer's Fighter.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.Messages.Containers;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    internal class RecoverActionCommand : IActionCommand
    {
        private ICharacter performer;
        private ISpecificAction specificAction;

        public RecoverActionCommand(RecoverActionHelper helper, IBasicMessageContainer recoverMessageContainer,
            ICharacter performer)
        {
            this.performer = performer;
            this.specificAction = new RecoverSpecificAction(helper, recoverMessageContainer);
        }

        public void Execute()
        {
            performer.Fighter.Action(specificAction);
        }
    }
}
