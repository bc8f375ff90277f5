/*
 * Computes the covering armor of one body part, given a maximum cover allowed.
 */
using Vellezo.Dorvevan.Equipment.Armors.Cover;

namespace Vellezo.Dorvevan.Characters.Anatomy
{
    public interface ICoverCalculator
    {
        CoveringArmor CalculateCover(BodyPartType bodyPart, float maxCoverAllowed);
    }
}
