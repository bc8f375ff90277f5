/*
 * Passes one character to the three circle gauges and the next-fatigue icon on load, and releases
 * all four on unload. The stats reader on each gauge's object decides which stat that gauge shows.
 */
using Vellezo.Dorvevan.Characters;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Stats.Gauges
{
    public class GaugeFighterStatsAdapter : MonoBehaviour, IFighterStatsAdapter
    {
        [SerializeField]
        private CombatCircleGauge healthGauge = null;

        [SerializeField]
        private CombatCircleGauge stanceGauge = null;

        [SerializeField]
        private CombatCircleGauge fatigueGauge = null;

        [SerializeField]
        private NextFatigueLevelDisplay nextFatigueLevelDisplay = null;

        public void LoadCharacter(ICharacter character)
        {
            healthGauge.LoadCharacter(character);
            stanceGauge.LoadCharacter(character);
            fatigueGauge.LoadCharacter(character);
            nextFatigueLevelDisplay.LoadStats(character.Stats);
        }

        /// <summary>
        /// Needs a prior LoadCharacter, because each child releases the stats it was given.
        /// </summary>
        public void UnloadCharacter()
        {
            healthGauge.UnloadCharacter();
            stanceGauge.UnloadCharacter();
            fatigueGauge.UnloadCharacter();
            nextFatigueLevelDisplay.UnloadStats();
        }

        private void OnValidate()
        {
        }
    }
}
