/*
 * Builds the multi-line details text of a piece of armor, with each title localized through the
 * translator found by TranslationLocator. Its lines run from the display name to the price, and
 * each line ends with a newline, the last one included. It also gives the localized wear verb used
 * for the equip button.
 */
using System.Text;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Inventory.UI.Items
{
    public class ArmorDetailsWriter : IItemDetailsWriter
    {
        private Armor armor;
        private ArmorDetailsLabelSet labels;

        public ArmorDetailsWriter(Armor armor, ArmorDetailsLabelSet labels)
        {
            this.armor = armor;
            this.labels = labels;
        }

        public ItemInfoForDisplay WriteDetails()
        {
            var translator = TranslationLocator.Translator;
            var details = new StringBuilder();
            // Order of the lines: the name, then the cover heading, the six body-part covers,
            // damage protection and anti-armor resistance, then the penalty heading with its two
            // penalties, and last the material quality and price.
            details.AppendLine(armor.DisplayName());
            details.AppendLine(translator.LocalizeKey(labels.CoverTitle));
            AppendValue(details, labels.HeadTitle, armor.HeadCover);
            AppendValue(details, labels.NeckTitle, armor.NeckCover);
            AppendValue(details, labels.TorsoTitle, armor.TorsoCover);
            AppendValue(details, labels.ArmTitle, armor.ArmCover);
            AppendValue(details, labels.GroinTitle, armor.GroinCover);
            AppendValue(details, labels.LegTitle, armor.LegCover);
            AppendValue(details, labels.DamageProtectionTitle, armor.DamageProtection);
            AppendValue(details, labels.AntiArmorResistanceTitle, armor.AntiArmorResistance);
            details.AppendLine(translator.LocalizeKey(labels.PenaltyTitle));
            AppendValue(details, labels.AwarenessTitle, armor.Penalties.Awareness);
            AppendValue(details, labels.QuicknessTitle, armor.Penalties.Quickness);
            AppendValue(details, labels.MaterialQualityTitle, armor.MaterialQuality);
            // The price comes from a method call, so it is worked out each time the details are
            // written.
            AppendValue(details, labels.PriceTitle, armor.Price());
            return new ItemInfoForDisplay(details.ToString());
        }

        /// <summary>
        /// Returned through the wrapper's GetEquipVerb as the label of the equip button.
        /// </summary>
        public string EquipVerb()
        {
            return TranslationLocator.Translator.LocalizeKey(labels.WearVerb);
        }

        /// <summary>
        /// The value is turned into text by string concatenation, so its ToString is used, and a
        /// null value gives nothing after the colon. For example, a localized "Head" with a cover
        /// of 3 gives the line "Head: 3".
        /// </summary>
        private void AppendValue(StringBuilder details, string titleKey, object value)
        {
            details.AppendLine(TranslationLocator.Translator.LocalizeKey(titleKey) + ": " + value);
        }
    }
}
