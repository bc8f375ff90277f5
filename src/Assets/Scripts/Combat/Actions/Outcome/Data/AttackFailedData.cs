/*
 * Carries the result of a failed attack: both characters, the targeted body part, a stance loss
 * and a fatigue cost. Every value is set once by the constructor and exposed read-only, since all
 * setters are private.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class AttackFailedData
    {
        private ICharacter attacker;
        private ICharacter target;
        private BodyPartType bpTarget;
        private float stanceLoss;
        private int fatigueCost;

        /// <summary>
        /// Arguments go through the private setters with no range check, so any stance loss or
        /// fatigue cost is stored as given.
        /// </summary>
        public AttackFailedData(ICharacter attacker, ICharacter target, BodyPartType bpTarget, float stanceLoss, int fatigueCost)
        {
            Attacker = attacker;
            Target = target;
            BpTarget = bpTarget;
            StanceLoss = stanceLoss;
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

        public BodyPartType BpTarget
        {
            get { return bpTarget; }
            private set { bpTarget = value; }
        }

        public float StanceLoss {
            get { return stanceLoss; }
            private set { stanceLoss = value; }
        }

        public int FatigueCost {
            get { return fatigueCost; }
            private set { fatigueCost = value; }
        }
    }
}
