/*
 * Builds the multi-line details text of a weapon, with each title localized through the translator
 * found by TranslationLocator. Its lines run from the display name through skill, damage, reach,
 * handiness, anti-armor, the two qualities and the price. It also gives the localized wield verb
 * used for the equip button.
 */
using System.Text;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Inventory.UI.Items
{
    public class WeaponDetailsWriter : IItemDetailsWriter
    {
        private IWeapon weapon;
        private WeaponDetailsLabelSet labels;

        public WeaponDetailsWriter(IWeapon weapon, WeaponDetailsLabelSet labels)
        {
            this.weapon = weapon;
            this.labels = labels;
        }

        public ItemInfoForDisplay WriteDetails()
        {
            var translator = TranslationLocator.Translator;
            var details = new StringBuilder();
            details.AppendLine(weapon.DisplayName());
            // The skill is localized in two steps: SkillLocKeys gives the key for the weapon's
            // skill type, and that key's translation becomes the value after the localized title.
            AppendValue(details, labels.SkillTypeTitle, translator.LocalizeKey(labels.SkillLocKeys.KeyByWeaponType(weapon.SkillType)));
            // Damage is written as a range. For example, a minimum of 2 and a maximum of 6 gives
            // "2-6".
            AppendValue(details, labels.DamageTitle, weapon.MinDamage + "-" + weapon.MaxDamage);
            AppendValue(details, labels.ReachTitle, weapon.Reach);
            // Handiness keeps at most two decimals, so 1.5 shows as "1.5" and 0.333 shows as
            // "0.33".
            AppendValue(details, labels.HandinessTitle, weapon.Handiness.ToString("0.##"));
            AppendValue(details, labels.AntiArmorTitle, weapon.AntiArmor);
            AppendValue(details, labels.CraftingQualityTitle, weapon.CraftingQuality);
            AppendValue(details, labels.MaterialQualityTitle, weapon.MaterialQuality);
            AppendValue(details, labels.PriceTitle, weapon.Price());
            return new ItemInfoForDisplay(details.ToString());
        }

        public string EquipVerb()
        {
            return TranslationLocator.Translator.LocalizeKey(labels.WieldVerb);
        }

        /// <summary>
        /// The value is turned into text by string concatenation, so its ToString is used, and a
        /// null value gives nothing after the colon.
        /// </summary>
        private void AppendValue(StringBuilder details, string titleKey, object value)
        {
            details.AppendLine(TranslationLocator.Translator.LocalizeKey(titleKey) + ": " + value);
        }
    }
}
