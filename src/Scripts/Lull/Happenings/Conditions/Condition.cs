using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings.Conditions
{
    /// <summary>
    /// Condition that must be met for a happening to take place.
    /// </summary>
    public abstract class Condition : ScriptableObject
    {
        public abstract bool IsMet();
    }
}
