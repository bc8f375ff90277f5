/*
 * Base asset for item types, holding the id, name key, icon, base price and quality applier that
 * every concrete type data inherits.
 */
using Vellezo.Dorvevan.Equipment.Quality;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment {
    public class BasicItem : ScriptableObject {
        [SerializeField]
        protected string itemId;
        [SerializeField]
        protected string itemName;

        [SerializeField]
        protected Sprite icon;

        [SerializeField]
        protected int basePrice;

        [SerializeField]
        protected FeatureQualityApplier qualityApplier;

        public string ItemId {
            get { return this.itemId; }
        }
        public string ItemName {
            // Localized on every read through TranslationLocator, so itemName holds a key, not
            // display text.
            get { return TranslationLocator.Translator.LocalizeKey(this.itemName); }
        }

        public Sprite Icon {
            get { return icon; }
        }

        public int BasePrice {
            get {
                return basePrice;
            }
        }

        public FeatureQualityApplier QualityApplier {
            get {
                return qualityApplier;
            }
        }

        public int FullPrice(float multiplier) {
            // Rounds with Mathf.RoundToInt, which sends halves to the even integer: base price 15
            // with multiplier 1.5 gives 22.5 and returns 22.
            return Mathf.RoundToInt(this.BasePrice * multiplier);
        }
    }
}
