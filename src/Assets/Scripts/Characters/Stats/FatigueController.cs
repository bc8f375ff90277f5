/*
 * Maps a fatigue level to a coefficient from an inspector-set list of tiers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Stats
{

    [CreateAssetMenu(fileName = "FatigueController", menuName = "Dorvevan/Single/Character/FatigueController")]
    public class FatigueController : ScriptableObject
    {
        [SerializeField]
        private List<StatTier> fatigueSettings;

        public float GetFatigueCoefficient(int fatigueLevel)
        {
            // An exact level match wins, the first one if levels repeat; any other level, above or
            // below the listed ones, falls back to the highest-level tier, and an empty list makes
            // First throw.
            var mod = this.fatigueSettings.FirstOrDefault(s => s.Level == fatigueLevel);
            if(mod == null)
            {
                mod = this.fatigueSettings.OrderByDescending(s => s.Level).First(); //Assuming infinite exhaustion, apply fatigue tier plateau (higher tier will affect coefficient)
            }
            return mod.Modifier;
        }

        private void OnValidate()
        {
            for(int i=this.fatigueSettings.Min(s=>s.Level); i < this.fatigueSettings.Max(s => s.Level); i++)
            {
            }
        }

    }

}
