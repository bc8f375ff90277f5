/*
 * Records a successful respite for one character.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class RespiteSuccessfulData
    {
        private ICharacter performer;
		private int fatigueRecovered;

        public RespiteSuccessfulData(ICharacter performer)
        {
            Performer = performer;
			// Fatigue recovery is fixed at 1 for every respite, since the constructor takes no
			// amount and the property has no setter.
			fatigueRecovered = 1;
        }

        public ICharacter Performer
        {
            get { return performer; }
            private set { performer = value; }
        }

        public int FatigueRecovered {
            get { return fatigueRecovered; }
        }
    }
}
