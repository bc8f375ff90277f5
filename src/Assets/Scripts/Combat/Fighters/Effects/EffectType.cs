/*
 * Seven fighter effect kinds, including three fatigue-named ones, slope and enclosure states.
 */
namespace Vellezo.Dorvevan.Combat.Fighters.Effects
{
    public enum EffectType
    {
        Fatigued,
        Tired,
        Exhausted,
        Slope,
        EnclosedWeapon,
        EnclosedExemptPenalty,
        EnclosedDefense
    }
}
