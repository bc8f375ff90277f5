/*
 * Holds the configured effect assets and finds them by effect type. OnEnable builds a dictionary
 * from the array, and GetEffect reads only that dictionary, so it reflects the array as it was at
 * the last enable.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Effects
{
    public class EffectDataRepository : ScriptableObject
    {
        [SerializeField] EffectData[] effects = default;

        Dictionary<EffectType, EffectData> fastSearchEffects;


        // ---
        // GETTERS
        // ---
        public EffectData[] Icons => effects;

        // ---
        // PUBLIC METHODS
        // ---

        public EffectData GetEffect(EffectType effect)
        {
            EffectData retrievedValue;
            // TryGetValue leaves retrievedValue null when the type has no entry, so callers
            // receive null rather than an exception.
            fastSearchEffects.TryGetValue(effect, out retrievedValue);
            return retrievedValue;
        }


        // ---
        // PRIVATE METHODS
        // ---

        void OnEnable()
        {
            fastSearchEffects = new Dictionary<EffectType, EffectData>();
            foreach (var effect in effects)
            {
                // When two assets share an effect type, the first one in the array wins, and later
                // duplicates are skipped so that Add cannot throw.
                if (!fastSearchEffects.ContainsKey(effect.EffectType))
                {
                    fastSearchEffects.Add(effect.EffectType, effect);
                }
            }
        }

        void OnValidate()
        {
            
        }
    }
}
