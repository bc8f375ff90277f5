/*
 * Wraps an attack on one body part of a target into a command. The constructor builds an
 * AttackSpecificAction once from the helper, message container, target and body part, and Execute
 * hands that same instance to the attacker's Fighter. IsSoftSpotStrike reads and writes straight
 * through to the stored action, so setting it before Execute changes the attack performed.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Specific;
using Vellezo.Dorvevan.Combat.Messages.Containers;

namespace Vellezo.Dorvevan.Combat.Actions.Commands
{
    public class AttackActionCommand : IActionCommand
    {
        private AttackSpecificAction specificAction;
        private ICharacter attacker;

        public AttackActionCommand(AttackActionHelper helper, IAttackMessageContainer attackMessageContainer,
            ICharacter attacker, ICharacter target, BodyPartType bpTarget)
        {
            this.attacker = attacker;
            specificAction = new AttackSpecificAction(helper, attackMessageContainer, target, bpTarget);
        }

        public bool IsSoftSpotStrike
        {
            get
            {
                return specificAction.IsSoftSpotStrike;
            }
            set
            {
                specificAction.IsSoftSpotStrike = value;
            }
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
