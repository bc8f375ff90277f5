/*
 * Records a health recovery by a character: the amount of health regenerated and a cooldown value.
 * Both are ints set once by the constructor and exposed through read-only properties.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Data
{
    public class HealthRecoveryData
    {
        private ICharacter performer;
        private int regenHealth;
        private int cooldown;

        /// <summary>
        /// The argument order is regenHealth then cooldown; both are ints, so a call that swaps
        /// them still compiles.
        /// </summary>
        public HealthRecoveryData(ICharacter performer, int regenHealth, int cooldown)
        {
            Performer = performer;
            RegenHealth = regenHealth;
            Cooldown = cooldown;
        }

        public ICharacter Performer {
            get { return performer; }
            private set { performer = value; }
        }

        public int RegenHealth {
            get { return regenHealth; }
            private set { regenHealth = value; }
        }

        public int Cooldown {
            get { return cooldown; }
            private set { cooldown = value; }
        }
    }
}
