/*
 * Inspector-set names that AssetBundleItemsDBFactory uses to find the item asset bundles. One
 * folder name is joined under the streaming assets path, and each bundle name is resolved inside
 * that folder. Only the three type bundles are kept open by the factory for reading item data; the
 * rest are loaded in its constructor without their handles being kept.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Database {
    public class AssetBundeItemsConfiguration : ScriptableObject {
        [SerializeField]
        [Tooltip("Item AssetBundles folder name")]
        private string itemsFolder;

        [SerializeField]
        [Tooltip("Common item features asset bundle name")]
        private string commonFeaturesName;

        [SerializeField]
        [Tooltip("Armor components asset bundle name")]
        private string armorComponentsName;

        [SerializeField]
        [Tooltip("Weapon components asset bundle name")]
        private string weaponComponentsName;

        [SerializeField]
        [Tooltip("Armor types asset bundle name")]
        private string armorTypesName;

        [SerializeField]
        [Tooltip("Weapon types asset bundle name")]
        private string weaponTypesName;

        [SerializeField]
        [Tooltip("Shield types asset bundle name")]
        private string shieldTypesName;

        [SerializeField]
        [Tooltip("Armor specific asset bundle name")]
        private string armorSpecificName;

        [SerializeField]
        [Tooltip("Weapon specific asset bundle name")]
        private string weaponSpecificName;

        [SerializeField]
        [Tooltip("Item pictures asset bundle")]
        private string itemPictures;

        public string ItemsFolder {
            get { return itemsFolder; }
        }
        public string CommonFeaturesName {
            get { return commonFeaturesName; }
        }
        public string ArmorComponentsName {
            get { return armorComponentsName; }
        }
        public string WeaponComponentsName {
            get { return weaponComponentsName; }
        }
        public string ArmorTypesName {
            get { return armorTypesName; }
        }
        public string WeaponTypesName {
            get { return weaponTypesName; }
        }
        public string ShieldTypesName {
            get { return shieldTypesName; }
        }
        public string ArmorSpecificName {
            get { return armorSpecificName; }
        }
        public string WeaponSpecificName {
            get { return weaponSpecificName; }
        }
        public string ItemPictures {
            get { return itemPictures; }
        }
    }
}
