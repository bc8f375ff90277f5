/*
 * Command that makes the performer's Fighter carry out a NullSpecificAction, which is created
 * fresh on every Execute rather than kept in a field.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Specific;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class NullActionCommand : IActionCommand
    {
        private ICharacter performer;

        public NullActionCommand(ICharacter performer)
        {
            this.performer = performer;
        }

        public void Execute()
        {
            performer.Fighter.Action(new NullSpecificAction());
        }
    }
}
