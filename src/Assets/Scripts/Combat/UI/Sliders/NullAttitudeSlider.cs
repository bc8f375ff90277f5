using Vellezo.Dorvevan.Characters.Stats;

namespace Vellezo.Dorvevan.Combat.UI.Sliders
{
    /// <summary>
    /// Null object for IAttitudeSlider: every call is accepted and ignored, so callers need no null
    /// checks.
    /// </summary>
    public class NullAttitudeSlider : IAttitudeSlider
    {
        public void AttitudeChange()
        {
            // null object - no action taken
        }

        public void LoadStats(StatSet statSet)
        {
            // null object - no action taken
        }

        public void UnloadStats()
        {
            // null object - no action taken
        }
    }
}
