/*
 * Records a successful recovery: the performing character, the amount of stance regained and the
 * fatigue cost of the action. Values are set only through the constructor; stance is a float and
 * fatigue an int, as in the other outcome data types.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class RecoverSuccessfulData
    {
        private ICharacter performer;
        private float stanceRecovered;
        private int fatigueCost;

        public RecoverSuccessfulData(ICharacter performer, float stanceRecovered, int fatigueCost)
        {
            Performer = performer;
            StanceRecovered = stanceRecovered;
            FatigueCost = fatigueCost;
        }

        public ICharacter Performer {
            get { return performer; }
            private set { performer = value; }
        }

        public float StanceRecovered {
            get { return stanceRecovered; }
            private set { stanceRecovered = value; }
        }

        public int FatigueCost {
            get { return fatigueCost; }
            private set { fatigueCost = value; }
        }
    }
}
