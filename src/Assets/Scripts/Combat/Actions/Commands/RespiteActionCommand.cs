/*
 * Binds a respite action for one performer into a command. The RespiteSpecificAction takes only
 * the helper and message container, with no target, is built once in the constructor, and each
 * Execute hands that same instance to the performer's Fighter.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.Messages.Containers;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class RespiteActionCommand : IActionCommand
    {
        private ICharacter performer;
        private ISpecificAction specificAction;

        public RespiteActionCommand(RespiteActionHelper helper, IBasicMessageContainer messageContainer,
            ICharacter performer)
        {
            this.performer = performer;
            this.specificAction = new RespiteSpecificAction(helper, messageContainer);
        }

        public void Execute()
        {
            performer.Fighter.Action(specificAction);
        }
    }
}
