/*
 * Carries the result of a successful attack against a phalanx: attacker, target, dealt and
 * armor-absorbed damage, and fatigue cost. Unlike AttackSuccessfulData it holds no body part and
 * no armor bypass data, so nothing reading it can pick armor sounds from a bypass result.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class VsPhalanxAttackSuccessfulData
    {
        private ICharacter attacker;
        private ICharacter target;
        private int damage;
        private int armorAbsorbedDamage;
        private int fatigueCost;

        /// <summary>
        /// Damage, absorbed damage and fatigue cost are three consecutive ints, so their order must
        /// be kept at each call site. Values are stored without checks.
        /// </summary>
        public VsPhalanxAttackSuccessfulData(ICharacter attacker, ICharacter target, int damage, int armorAbsorbedDamage, int fatigueCost)
        {
            Attacker = attacker;
            Target = target;
            Damage = damage;
            ArmorAbsorbedDamage = armorAbsorbedDamage;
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

        public int Damage {
            get { return damage; }
            private set { damage = value; }
        }

        public int ArmorAbsorbedDamage {
            get { return armorAbsorbedDamage; }
            private set { armorAbsorbedDamage = value; }
        }

        public int FatigueCost {
            get { return fatigueCost; }
            private set { fatigueCost = value; }
        }
    }
}
