/*
 * Binds an attack against a phalanx target into a command. The constructor builds a
 * VsPhalanxAttackSpecificAction once from the helper, an IAttackMessageContainer and the target,
 * and each Execute passes that same instance to the attacker's Fighter to perform.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.Messages.Containers;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class VsPhalanxAttackActionCommand : IActionCommand
    {
        private ICharacter attacker;
        private ISpecificAction specificAction;

        public VsPhalanxAttackActionCommand(VsPhalanxAttackActionHelper helper, IAttackMessageContainer throwMessageContainer,
            ICharacter attacker, ICharacter target)
        {
            this.attacker = attacker;
            specificAction = new VsPhalanxAttackSpecificAction(helper, throwMessageContainer, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
