/*
 * Lets callers attach a StatSet to an attitude slider and detach it.
 */
using Vellezo.Dorvevan.Characters.Stats;

namespace Vellezo.Dorvevan.Combat.UI.Sliders
{
    public interface IAttitudeSlider
    {
        void LoadStats(StatSet statSet);
        void UnloadStats();
    }
}
