/*
 * Inspector-set strings that label a weapon's details: one title per stat shown (skill, damage,
 * reach, handiness, anti-armor, both qualities and price), a wield verb and a set of skill
 * localization keys. All are exposed read-only exactly as serialized; the class has no creation
 * menu entry and no logic of its own.
 */
using Vellezo.Dorvevan.Characters.Skills;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    public class WeaponDetailsLabelSet : ScriptableObject
    {
        [SerializeField]
        private string skillTypeTitle;
        [SerializeField]
        private string damageTitle;
        [SerializeField]
        private string reachTitle;
        [SerializeField]
        private string handinessTitle;
        [SerializeField]
        private string antiArmorTitle;
        [SerializeField]
        private string craftingQualityTitle;
        [SerializeField]
        private string materialQualityTitle;
        [SerializeField]
        private string priceTitle;
        [Space(10f)]
        [SerializeField]
        private string wieldVerb;
        [Space(10f)]
        [SerializeField]
        private SkillLocalizationKeys skillLocKeys;

        public string SkillTypeTitle => skillTypeTitle;
        public string DamageTitle => damageTitle;
        public string ReachTitle => reachTitle;
        public string HandinessTitle => handinessTitle;
        public string AntiArmorTitle => antiArmorTitle;
        public string CraftingQualityTitle => craftingQualityTitle;
        public string MaterialQualityTitle => materialQualityTitle;
        public string PriceTitle => priceTitle;
        public SkillLocalizationKeys SkillLocKeys => skillLocKeys;
        public string WieldVerb => wieldVerb;

        private void OnValidate()
        {
        }
    }
}
