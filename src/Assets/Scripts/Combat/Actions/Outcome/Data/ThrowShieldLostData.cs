/*
 * Records a throw outcome involving a lost shield, holding the attacker, the target and a fatigue
 * cost. Unlike the other throw data it carries no damage, body part or stance values, and every
 * value is fixed at construction.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class ThrowShieldLostData
    {
        private ICharacter attacker;
        private ICharacter target;
        private int fatigueCost;

        public ThrowShieldLostData(ICharacter attacker, ICharacter target, int fatigueCost)
        {
            Attacker = attacker;
            Target = target;
            FatigueCost = fatigueCost;
        }

        public ICharacter Attacker {
            get { return attacker; }
            private set { attacker = value; }
        }

        public ICharacter Target {
            get { return target; }
            private set { target = value; }
        }

        public int FatigueCost {
            get { return fatigueCost; }
            private set { fatigueCost = value; }
        }
    }
}
