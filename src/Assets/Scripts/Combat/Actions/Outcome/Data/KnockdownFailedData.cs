/*
 * Carries the result of a failed knockdown: attacker, defender, a stance loss for each of them and
 * a fatigue cost, all fixed at construction.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class KnockdownFailedData
    {
        private ICharacter attacker;
        private ICharacter defender;
        private float attackerStanceLoss;
        private float defenderStanceLoss;
        private int fatigueCost;

        /// <summary>
        /// The defender's stance loss comes before the attacker's, which is the reverse of the
        /// field and property order. Both are floats, so a call that swaps them still compiles.
        /// </summary>
        public KnockdownFailedData(ICharacter attacker, ICharacter defender, float defenderStanceLoss, float attackerStanceLoss, int fatigueCost)
        {
            Attacker = attacker;
            Defender = defender;
            DefenderStanceLoss = defenderStanceLoss;
            AttackerStanceLoss = attackerStanceLoss;
            FatigueCost = fatigueCost;
        }

        public ICharacter Attacker {
            get { return attacker; }
            private set { attacker = value; }
        }

        public ICharacter Defender {
            get { return defender; }
            private set { defender = value; }
        }

        public float DefenderStanceLoss {
            get { return defenderStanceLoss; }
            private set { defenderStanceLoss = value; }
        }

        public float AttackerStanceLoss {
            get { return attackerStanceLoss; }
            private set { attackerStanceLoss = value; }
        }

        /// <summary>
        /// True only when the defender lost stance: 0.2 gives true, 0 gives false. The attacker's
        /// stance loss plays no part.
        /// </summary>
        public bool Resisted {
            get { return defenderStanceLoss > 0f; }
        }

        public int FatigueCost {
            get { return fatigueCost; }
            private set { fatigueCost = value; }
        }
    }
}
