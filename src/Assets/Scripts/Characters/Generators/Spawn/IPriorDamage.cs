/*
 * Three hooks that alter a stat set using a supplied random source: health damage, stance loss and
 * fatigue.
 */
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
    public interface IPriorDamage
    {
        void ApplyHealthDamage(StatSet stats, IRandom random);
        void ApplyStanceLoss(StatSet stats, IRandom random);
        void ApplyFatigue(StatSet stats, IRandom random);
    }
}
