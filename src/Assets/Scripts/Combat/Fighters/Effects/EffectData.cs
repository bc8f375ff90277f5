/*
 * Defines one combat effect as an asset created from the editor menu: which effect type it
 * describes, the icon to show for it and a localization key for its description text, all exposed
 * read-only.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Effects
{
    [CreateAssetMenu(fileName = "EffectData", menuName = "Dorvevan/Combat/Effect")]
    public class EffectData : ScriptableObject
    {
        [SerializeField] EffectType effectType = default;
        [SerializeField] Sprite icon = default;
        [SerializeField, Tooltip("Localization key of the effect description")] string description = default;


        // ---
        // GETTERS
        // ---
        public EffectType EffectType => effectType;
        public Sprite Icon => icon;
        public string DescriptionLocKey => description;
    }
}
