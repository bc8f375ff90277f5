/*
 * Binds a phalanx regeneration for one performer into a command. The specific action gets only the
 * helper and message container, with no target; it is built once in the constructor, and each
 * Execute hands that same instance to the performer's Fighter.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.Messages.Containers;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class PhalanxRegenerateActionCommand : IActionCommand
    {
        private ICharacter performer;
        private ISpecificAction specificAction;

        public PhalanxRegenerateActionCommand(PhalanxRegenerateActionHelper helper, IBasicMessageContainer messageContainer,
            ICharacter performer)
        {
            this.performer = performer;
            this.specificAction = new PhalanxRegenerateSpecificAction(helper, messageContainer);
        }

        public void Execute()
        {
            performer.Fighter.Action(specificAction);
        }
    }
}
