/*
 * Records an action that costs another character stance: performer, victim, stance lost and
 * fatigue cost. FeintSuccessfulOutcomeDepictor uses Performer and Victim to drive both characters'
 * depictions.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class StanceLossActionData
    {
        private ICharacter performer;
        private ICharacter victim;
        private float stanceLoss;
        private int fatigueCost;

        /// <summary>
        /// Stance loss comes before fatigue cost in the argument list. Values are stored as given,
        /// with no range check.
        /// </summary>
        public StanceLossActionData(ICharacter performer, ICharacter victim, float stanceLoss, int fatigueCost)
        {
            Performer = performer;
            Victim = victim;
            StanceLoss = stanceLoss;
            FatigueCost = fatigueCost;
        }

        public ICharacter Performer {
            get { return performer; }
            private set { performer = value; }
        }

        public ICharacter Victim {
            get { return victim; }
            private set { victim = value; }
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
