using System.IO;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Database {
    /// <summary>
    /// Opens the item asset bundles from disk and builds an ItemsDatabase from the type bundles.
    /// The constructor loads all nine bundles synchronously, in a fixed order, from the paths named
    /// by the configuration. Only the armor, weapon and shield type bundles are stored in fields;
    /// MakeItemsDatabase later reads all assets of the matching data type from those three and
    /// indexes them by item id.
    /// </summary>
    public class AssetBundleItemsDBFactory {
        private AssetBundeItemsConfiguration assetBundleItemsConfig;

        private AssetBundle weaponTypes;
        private AssetBundle armorTypes;
        private AssetBundle shieldTypes;

        public AssetBundleItemsDBFactory(AssetBundeItemsConfiguration assetBundleItemsConfig) {
            this.assetBundleItemsConfig = assetBundleItemsConfig;
            // The whole load runs here, so MakeItemsDatabase can rely on the three type bundle
            // fields having been assigned.
            this.InitCommonFeatures();
            this.InitPictures();
            this.InitArmorComponents();
            this.InitWeaponComponents();
            this.InitArmorTypes();
            this.InitWeaponTypes();
            this.InitShieldTypes();
            this.InitArmorSpecific();
            this.InitWeaponSpecific();
        }

        public IItemsDatabase MakeItemsDatabase() {
            // Reads every asset of the given type in the bundle; if a type bundle failed to load,
            // its field is null and this call throws.
            var armorTypeData = this.armorTypes.LoadAllAssets<ArmorTypeData>();
            var weaponTypeData = this.weaponTypes.LoadAllAssets<WeaponTypeData>();
            var shieldTypeData = this.shieldTypes.LoadAllAssets<ShieldTypeData>();
            return new ItemsDatabase(armorTypeData, weaponTypeData, shieldTypeData);
        }

        private void InitCommonFeatures() {
            this.LoadItemsAssetBundle(this.assetBundleItemsConfig.CommonFeaturesName);
        }

        private void InitPictures() {
            this.LoadItemsAssetBundle(this.assetBundleItemsConfig.ItemPictures);
        }

        private void InitArmorComponents() {
            this.LoadItemsAssetBundle(this.assetBundleItemsConfig.ArmorComponentsName);
        }

        private void InitWeaponComponents() {
            this.LoadItemsAssetBundle(this.assetBundleItemsConfig.WeaponComponentsName);
        }

        private void InitArmorTypes() {
            this.armorTypes = LoadItemsAssetBundle(this.assetBundleItemsConfig.ArmorTypesName);
        }

        private void InitWeaponTypes() {
            this.weaponTypes = LoadItemsAssetBundle(this.assetBundleItemsConfig.WeaponTypesName);
        }

        private void InitShieldTypes() {
            this.shieldTypes = LoadItemsAssetBundle(this.assetBundleItemsConfig.ShieldTypesName);
        }

        private void InitArmorSpecific() {
            this.LoadItemsAssetBundle(this.assetBundleItemsConfig.ArmorSpecificName);
        }

        private void InitWeaponSpecific() {
            this.LoadItemsAssetBundle(this.assetBundleItemsConfig.WeaponSpecificName);
        }

        private AssetBundle LoadItemsAssetBundle(string name) {
            // Builds streamingAssetsPath/itemsFolder/name; AssetBundle.LoadFromFile returns null
            // when the load fails.
            return AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, Path.Combine(assetBundleItemsConfig.ItemsFolder, name)));
        }
    }
}
