/*
 * Holds the localization keys for weapon and shield skill names, filled in the asset rather than
 * validated, and maps a weapon skill type to its key for display.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Skills
{
    public class SkillLocalizationKeys : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Short sword skill name")]
        private string shortSword;
        [SerializeField]
        [Tooltip("Shield skill name")]
        private string shield;
        [SerializeField]
        [Tooltip("Javelin skill name")]
        private string javelin;
        [SerializeField]
        [Tooltip("Ace/Mace skill name")]
        private string axeMace;
        [SerializeField]
        [Tooltip("Long Sword skill name")]
        private string longSword;
        [SerializeField]
        [Tooltip("Polearm skill name")]
        private string polearm;

        public string ShortSword => this.shortSword;
        public string Shield => this.shield;
        public string Javelin => this.javelin;
        public string AxeMace => this.axeMace;
        public string LongSword => this.longSword;
        public string Polearm => this.polearm;

        /// <summary>
        /// Only the five weapon types have keys: None and any other value get an empty string
        /// rather than an exception, unlike SkillTypeMatcher, which maps None to unarmed. The
        /// shield key is reachable only through its property.
        /// </summary>
        public string KeyByWeaponType(WeaponSkillType wpnType)
        {
            switch(wpnType)
            {
                case WeaponSkillType.AxeMace:
                    return this.AxeMace;
                case WeaponSkillType.Javelin:
                    return this.Javelin;
                case WeaponSkillType.LongSword:
                    return this.LongSword;
                case WeaponSkillType.Polearm:
                    return this.Polearm;
                case WeaponSkillType.ShortSword:
                    return this.ShortSword;
                default:
                    return string.Empty;
            }
        }

        private void OnValidate()
        {
            //Nothing to do, it's filled through localization
        }

    }
}
