/*
 * Pairs the character performing an action with the fatigue cost it incurs. Both are fixed at
 * construction because the setters are private, and the cost is stored without any range check.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class FatigueActionData
    {
        private ICharacter performer;
        private int fatigueCost;

        public FatigueActionData(ICharacter performer, int fatigueCost)
        {
            Performer = performer;
            FatigueCost = fatigueCost;
        }

        public ICharacter Performer {
            get { return performer; }
            private set { performer = value; }
        }

        public int FatigueCost {
            get { return fatigueCost; }
            private set { fatigueCost = value; }
        }
    }
}
