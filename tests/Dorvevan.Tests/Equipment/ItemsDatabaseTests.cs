/*
 * Checks the asset-bundle items database against bundles written as JSON files in a temporary
 * streaming assets folder. LoadDatabase writes common features, components and types that refer to
 * each other by asset name, and points the streaming assets variable at the folder. It builds the
 * database through the factory, then clears the variable and deletes the folder. The tests then
 * look up armor, weapons and shields by id, either with their saved features or with ids that
 * match nothing.
 */
using System;
using System.IO;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Database;
using Vellezo.Dorvevan.Equipment.Weapons;
using Xunit;

namespace Dorvevan.Tests.Equipment
{
    public class ItemsDatabaseTests
    {
        /// <summary>
        /// Prefix of every asset's type name; the bundles give the rest.
        /// </summary>
        private const string Common = "Vellezo.Dorvevan.Equipment.";

        // The item bundles in the streaming assets, as the game ships them: the types refer to the components and common features loaded before.
        private static IItemsDatabase LoadDatabase()
        {
            // A new folder for each load, so no load reads another load's files.
            var root = Path.Combine(Path.GetTempPath(), "dorvevan-items-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Items"));
            // Set only while the database is made and cleared right after, so the factory reads
            // the bundles under this root.
            Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", root);
            void Bundle(string name, string assets) =>
                File.WriteAllText(Path.Combine(root, "Items", name + ".json"), "{ \"assets\": [" + assets + "] }");
            string Asset(string name, string type, string fields) =>
                "{ \"name\": \"" + name + "\", \"type\": \"" + Common + type + "\", \"fields\": { " + fields + " } }";

            // Bundles the configuration names but the tests leave empty, written with no assets.
            foreach (var empty in new[] { "pictures", "armorspecific", "weaponspecific" })
            {
                Bundle(empty, string.Empty);
            }
            // The quality applier and multiplier that the types refer to by name, TestQuality3 and
            // TestMult.
            Bundle("common", string.Join(",",
                Asset("TestQuality3", "Quality.FeatureQualityApplier", "\"baseQuality\": 3"),
                Asset("TestMult", "Prices.PriceMultiplier", "\"positiveMult\": 0.2, \"negativeMult\": 0.8")));
            Bundle("armorcomponents", string.Join(",",
                Asset("TestLoricaCover", "Armors.ArmorCover", "\"torso\": 4, \"arm\": 2"),
                Asset("TestLoricaProtection", "Armors.ProtectionData", "\"damageProtection\": 3, \"antiArmorResistance\": 2"),
                Asset("TestLoricaPenalty", "Armors.ArmorPenalty", "\"awareness\": 1, \"quickness\": 2")));
            Bundle("weaponcomponents", string.Join(",",
                Asset("TestSwordCategory", "Weapons.WeaponCategoryData", "\"reach\": 2, \"handiness\": 0.5"),
                Asset("TestGladiusDamage", "Weapons.DamageData", "\"minDamage\": 2, \"maxDamage\": 6, \"antiArmor\": 1"),
                Asset("TestGladiusQuality", "Weapons.WeaponQuality", "\"materialQuality\": 3, \"craftingQuality\": 3")));
            // The lorica names its components and common features by asset name and gives its
            // armor type as the enum's number.
            Bundle("armortypes",
                Asset("Lorica", "Armors.ArmorTypeData", "\"itemId\": \"lorica\", \"basePrice\": 100, \"qualityApplier\": \"TestQuality3\", " +
                    "\"cover\": \"TestLoricaCover\", \"protection\": \"TestLoricaProtection\", \"materialQuality\": 3, \"penalties\": \"TestLoricaPenalty\", " +
                    "\"armorType\": " + (int)EquipmentType.Armor + ", \"isMetal\": true, \"qualityPriceMult\": \"TestMult\", \"coverPriceMult\": \"TestMult\", \"penaltiesPriceMult\": \"TestMult\""));
            Bundle("weapontypes",
                Asset("Gladius", "Weapons.WeaponTypeData", "\"itemId\": \"gladius\", \"basePrice\": 50, \"qualityApplier\": \"TestQuality3\", " +
                    "\"category\": \"TestSwordCategory\", \"damage\": \"TestGladiusDamage\", \"quality\": \"TestGladiusQuality\", \"weaponType\": 0, " +
                    "\"materialQualityPriceMult\": \"TestMult\", \"craftingQualityPriceMult\": \"TestMult\""));
            // The scutum refers to no components.
            Bundle("shieldtypes", Asset("Scutum", "Shields.ShieldTypeData", "\"itemId\": \"scutum\", \"basePrice\": 40, \"defense\": 0.4, \"knockdown\": 0.2"));

            // Each name matches a bundle written above, under the Items folder.
            var config = Items.Asset<AssetBundeItemsConfiguration>("ItemsConfig")
                .Set("itemsFolder", "Items").Set("commonFeaturesName", "common").Set("itemPictures", "pictures")
                .Set("armorComponentsName", "armorcomponents").Set("weaponComponentsName", "weaponcomponents")
                .Set("armorTypesName", "armortypes").Set("weaponTypesName", "weapontypes").Set("shieldTypesName", "shieldtypes")
                .Set("armorSpecificName", "armorspecific").Set("weaponSpecificName", "weaponspecific");
            var database = new AssetBundleItemsDBFactory(config).MakeItemsDatabase();
            Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", null);
            // The folder is gone once the database is returned, so the tests' lookups run on what
            // MakeItemsDatabase already loaded.
            Directory.Delete(root, true);
            return database;
        }

        [Fact]
        public void ItemsAreMadeFromTheBundledTypesWithTheirSavedFeatures()
        {
            var db = LoadDatabase();

            var armor = db.GetArmorPiece("lorica", new PlainArmorCover(0, 0, 5, 2, 0, 0), 5, null);
            var weapon = db.GetWeapon("gladius", new PlainWeaponQuality(4, 3));
            var shield = db.GetShield("scutum");

            Assert.Equal(EquipmentType.Armor, armor.EqType);
            // The torso cover comes out as 5, not the bundle's 4, so the cover passed in is the
            // one used; quickness 2 is the saved penalty.
            Assert.Equal(5, armor.TorsoCover);
            Assert.Equal(2, armor.Penalties.Quickness);
            Assert.Equal(5, armor.DamageProtection);
            Assert.Equal(160, armor.Price());
            Assert.Equal(6, weapon.MaxDamage);
            // Compared to three decimal places.
            Assert.Equal(0.55f, weapon.Handiness, 3);
            Assert.Equal(60, weapon.Price());
            Assert.Equal(0.4f, shield.DefenseCoeff);
            Assert.Equal(40, shield.Price());
        }

        [Theory]
        [InlineData("")]
        [InlineData("unknown")]
        public void UnknownOrMissingIdsGiveNoItem(string id)
        {
            var db = LoadDatabase();

            // Both an empty and an unknown id give null from each lookup, with no features passed.
            Assert.Null(db.GetArmorPiece(id, null, null, null));
            Assert.Null(db.GetWeapon(id, null));
            Assert.Null(db.GetShield(id));
        }
    }
}
