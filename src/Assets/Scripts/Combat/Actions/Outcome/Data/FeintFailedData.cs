/*
 * Carries the result of a failed feint: performer, defender, stance loss and fatigue cost, all
 * fixed at construction.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class FeintFailedData
    {
        private ICharacter performer;
        private ICharacter defender;
        private int fatigueCost;
        private float stanceLoss;
        private bool resisted;

        public FeintFailedData(ICharacter performer, ICharacter defender, float stanceLoss, int fatigueCost)
        {
            Performer = performer;
            Defender = defender;
            StanceLoss = stanceLoss;
            FatigueCost = fatigueCost;
        }

        public ICharacter Performer {
            get { return performer; }
            private set { performer = value; }
        }

        public ICharacter Defender {
            get { return defender; }
            private set { defender = value; }
        }

        public int FatigueCost {
            get { return fatigueCost; }
            private set { fatigueCost = value; }
        }

        /// <summary>
        /// Derived rather than stored: true only when StanceLoss is above zero, so 0.3 gives true
        /// and 0 or a negative value gives false. FeintFailedOutcomeDepictor uses it to choose
        /// between the resisted and failure sounds.
        /// </summary>
        public bool Resisted {
            get { return StanceLoss > 0f; }
        }

        public float StanceLoss {
            get { return stanceLoss; }
            private set { stanceLoss = value; }
        }
    }
}
