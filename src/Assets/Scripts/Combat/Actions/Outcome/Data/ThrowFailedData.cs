/*
 * Carries the result of a failed throw: attacker, target, an approaching character, whether the
 * approach failed, a stance loss and a fatigue cost. All values are fixed at construction through
 * private setters.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class ThrowFailedData
    {
        private ICharacter attacker;
        private ICharacter target;
        /// <summary>
        /// Held separately from attacker and target. The constructor stores whatever character it
        /// is given, null included, without comparing it to either.
        /// </summary>
        private ICharacter approacher;
        /// <summary>
        /// Set directly from the constructor argument. Unlike Resisted in the feint and knockdown
        /// data, it is not derived from the stance loss.
        /// </summary>
        private bool failedApproach;
        private float stanceLoss;
        private int fatigueCost;

        public ThrowFailedData(ICharacter attacker, ICharacter target, ICharacter approacher, bool failedApproach, float stanceLoss, int fatigueCost)
        {
            Attacker = attacker;
            Target = target;
            Approacher = approacher;
            FailedApproach = failedApproach;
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

        public ICharacter Approacher {
            get { return approacher; }
            private set { approacher = value; }
        }

        public bool FailedApproach {
            get { return failedApproach; }
            private set { failedApproach = value; }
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
