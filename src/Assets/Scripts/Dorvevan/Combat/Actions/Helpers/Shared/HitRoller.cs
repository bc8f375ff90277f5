/*
 * Turns an attack score and a defense score into a hit chance and rolls against it with the shared
 * random generator.
 */
namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Shared
{
    public class HitRoller
    {
        #region Members
        private float chance;
        #endregion

        #region Public API

        public HitRoller(float attackScore, float defenseScore)
        {
            // The chance is attack over attack plus defense, e.g. 30 and 10 give 0.75; an attack
            // of zero gives 0 directly, which also keeps zero against zero from dividing by zero.
            this.chance = attackScore == 0 ? attackScore : attackScore / (attackScore + defenseScore);
        }

        public float Chance { get => chance; }

        public bool Roll()
        {
            return Rng.RandomLocator.RandomGenerator.Roll(chance);
        }
        #endregion
    }
}
