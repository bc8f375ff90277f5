/*
 * Asset that builds a timed combat end whose limit round is rolled between the configured bounds
 * on each MakeTimedEnd call, paired with the narration set in the inspector.
 */
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Timers
{
    [CreateAssetMenu(fileName = "TimedEndCombatFactory", menuName = "Dorvevan/Combat/TimedEndFactory")]
    public class TimedEndCombatFactory : ScriptableObject, ITimedEndCombatFactory
    {
        [SerializeField, Tooltip("Min round of forced combat end")]
        private int roundMin;

        [SerializeField, Tooltip("Min round of forced combat end")]
        private int roundMax;

        [SerializeField, Tooltip("Narration to launch when the round limit is reached")]
        private Narration timedEndNarration;

        public ITimedEndCombat MakeTimedEnd(IRandom random)
        {
            // Each call rolls again, so every combat built from this asset can get its own limit
            // round.
            return new TimedEndCombat(random.RollInterval(roundMin, roundMax), timedEndNarration);
        }
    }
}
