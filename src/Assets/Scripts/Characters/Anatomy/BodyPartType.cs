/*
 * Asset describing one targetable body part: its targeting chance, damage and fatigue multipliers,
 * and the hotkey used to aim at it. The part name is used both as its Id and as its localization
 * key.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Interface.UInput;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Anatomy
{
    [CreateAssetMenu(fileName = "bp", menuName = "Dorvevan/Character/Anatomy/BodyPart")]
    public class BodyPartType : ScriptableObject
    {
        [SerializeField] private string bodyPartName;
        [SerializeField] 
        [Range(0, 2)] private float targetChance;
        [SerializeField] 
        [Range(0, 20)] private float damageMultiplier;
        [SerializeField]
        [Tooltip("Adds to the victim's Fatigue the Health damage multiplied by this")]
        [Range(0, 20)] private float fatigueDamageMultiplier;

        [SerializeField]
        [Tooltip("Hotkey used to aim at this body part in combat")]
        private Hotkey bodyPartHotkey;
        
        public string BodyPartName => bodyPartName;
        /// <summary>
        /// Id and BodyPartName return the same string, so two parts with the same name share an Id.
        /// </summary>
        public string Id => bodyPartName;

        public float TargetChance => targetChance;

        public float DamageMultiplier => damageMultiplier;
        public Hotkey BodyPartHotkey => bodyPartHotkey;
        public float FatigueDamageMultiplier => fatigueDamageMultiplier;
        /// <summary>
        /// Mathf.Approximately is used so that a tiny float remainder near zero still counts as no
        /// fatigue damage.
        /// </summary>
        public bool HasFatigueDamage => !Mathf.Approximately(fatigueDamageMultiplier, 0f);

        public string GetLocalizedBodyPartName(ILocalizer translator)
        {
            return translator.LocalizeKey(bodyPartName);
        }

        public int FatigueDamage(int healthDamage)
        {
            // The result is floored: 7 health damage with a 1.5 multiplier gives 10.5, which
            // becomes 10; a multiplier of 0 always gives 0.
            return Mathf.FloorToInt(healthDamage * fatigueDamageMultiplier);
        }

        private void OnValidate() {}
    }
}
