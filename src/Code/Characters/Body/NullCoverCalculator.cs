/*
 * A fallback ICoverCalculator that returns, for any body part, a CoveringArmor with no pieces and
 * a cover getter that yields 0.
 */
using Vellezo.Dorvevan.Equipment.Armors.Cover;
using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Characters.Anatomy
{
    public class NullCoverCalculator : ICoverCalculator
    {
        public NullCoverCalculator()
        {
        }


        public CoveringArmor CalculateCover(BodyPartType bodyPart, float maxCoverAllowed)
        {
            return new CoveringArmor((armor) => 0f, maxCoverAllowed);
        }
    }
}
