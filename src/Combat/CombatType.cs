/*
 * Kinds of combat; VsPhalanx selects the phalanx fatigue for first throws.
 */
namespace Vellezo.Dorvevan.Combat
{
    public enum CombatType
    {
        Normal,
        FreeCombat,
        VsPhalanx
    }
}
