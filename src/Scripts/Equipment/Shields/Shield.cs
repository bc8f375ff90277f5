/*
 * Shield item built over a shared ShieldTypeData; every property reads straight from that asset,
 * so it adds no per-item state beyond its fixed equipment type.
 */
using Vellezo.Dorvevan.Inventory.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Shields {
    public class Shield : IItem {
        private EquipmentType eqType;
        private ShieldTypeData typeData;

        public Shield(ShieldTypeData typeData) {
            eqType = EquipmentType.Shield;
            this.typeData = typeData;
        }

        public float DefenseCoeff {
            get { return typeData.Defense; }
        }

        public float KnockDownCoeff {
            get { return typeData.Knockdown; }
        }

        public string ItemId {
            get { return typeData.ItemId; }
        }

        public EquipmentType EqType {
            get { return eqType; }
        }

        public string DisplayName() {
            return typeData.ItemName;
        }

        public Sprite Icon() {
            return typeData.Icon;
        }

        public int Price() {
            // With a multiplier of 1, this gives the base price.
            return typeData.FullPrice(1f);
        }

        public void PublishImage(IItemPicture picture, Sprite defaultIcon) {
            // Publishes only the icon, with both text fields empty.
            picture.PublishItem(Icon(), string.Empty, string.Empty);
        }
    }
}
