/*
 * Carries the result of a successful throw: both characters, the targeted body part, the armor
 * bypass result, the dealt and armor-absorbed damage, a fatigue cost and whether the hit was
 * critical. It matches AttackSuccessfulData field for field, adds the critical flag, and all
 * values are fixed by the constructor.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class ThrowSuccessfulData
    {
        private ICharacter attacker;
        private ICharacter target;
        private BodyPartType bpTarget;
        private int damage;
        private int armorAbsorbedDamage;
		private ArmorBypassData armorBypassData;
		private int fatigueCost;
		private bool criticalHit;

		/// <summary>
		/// The argument order is bypass data, damage, absorbed damage, fatigue cost, then the
		/// critical flag. The three ints have no distinct types, so a misordered call still
		/// compiles and silently stores the wrong values.
		/// </summary>
		public ThrowSuccessfulData(ICharacter attacker, ICharacter target, BodyPartType bpTarget,
			ArmorBypassData armorBypassData, int damage, int armorAbsorbedDamage, int fatigueCost, bool criticalHit)
        {
            Attacker = attacker;
            Target = target;
            BpTarget = bpTarget;
            Damage = damage;
            ArmorAbsorbedDamage = armorAbsorbedDamage;
			ArmorBypassData = armorBypassData;
			FatigueCost = fatigueCost;
			CriticalHit = criticalHit;
        }

        public ICharacter Attacker {
            get { return attacker; }
            private set { attacker = value; }
        }

        public ICharacter Target {
            get { return target; }
            private set { target = value; }
        }

        public BodyPartType BpTarget
        {
            get { return bpTarget; }
            private set { bpTarget = value; }
        }

        public int Damage {
            get { return damage; }
            private set { damage = value; }
        }

        public int ArmorAbsorbedDamage {
            get { return armorAbsorbedDamage; }
            private set { armorAbsorbedDamage = value; }
        }

		public ArmorBypassData ArmorBypassData {
			get { return armorBypassData; }
			private set { armorBypassData = value; }
		}

		public int FatigueCost {
            get { return fatigueCost; }
            private set { fatigueCost = value; }
        }

		/// <summary>
		/// The flag is only stored here; nothing in this type changes the damage when it is true.
		/// </summary>
		public bool CriticalHit {
			get { return criticalHit; }
			private set { criticalHit = value; }
		}
	}
}
