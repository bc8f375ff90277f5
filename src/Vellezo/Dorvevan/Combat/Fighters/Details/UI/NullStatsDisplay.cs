using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    /// <summary>
    /// Component that fills the IStatsDisplay slot and ignores every mood value.
    /// </summary>
    public class NullStatsDisplay : MonoBehaviour, IStatsDisplay
    {
        public void SetMood(int value) { }
    }
}
