/*
 * Builds what a lull test needs. It makes hierarchies whose components are set before Awake and
 * installs the global localizer, random generator and player through their static locators. It
 * hooks alert collectors onto AlertDispatcher's static event and makes assets with fixed English
 * texts. Start must run before code that reads PlayerLocator or RandomLocator. Each Alerts or
 * AlertEvents call drops earlier subscribers, so only the collector made last is filled. Asset and
 * Set come from Items through the static import.
 */
using System.Collections.Generic;
using System.Reflection;
using PixelCrushers;
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Common.Achievements;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.GameOver;
using Vellezo.Dorvevan.HallOfFame;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Rng;
using Dorvevan.Tests.Characters;
using Dorvevan.Tests.Equipment;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Lull
{
    // The game objects and assets a lull scene holds, filled in as the designers fill them.
    internal static class LullWorld
    {
        // A holder for prefabs: what lies below it is not awake, as a prefab asset isn't.
        public static GameObject Prefabs()
        {
            var holder = new GameObject("Prefabs");
            holder.SetActive(false);
            return holder;
        }

        /// <summary>
        /// The child stays active itself, so it is inactive only while its parent is, as under the
        /// Prefabs holder.
        /// </summary>
        public static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        // Adds a component to an inactive object, so that its fields are set before Awake (as in a scene).
        public static T Inactive<T>(string name = null) where T : Component
        {
            // The type name is used when no name is given.
            var go = new GameObject(name ?? typeof(T).Name);
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Activating the object runs the Awake of its components at once, so their setup is
        /// visible on the next line. It returns the component for chaining.
        /// </summary>
        public static T Wake<T>(this T component) where T : Component
        {
            component.gameObject.SetActive(true);
            return component;
        }

        // Game start: the localizer (keys stay as they are), the random generator and the player.
        public static PlayerCharacter Start(int charisma = 10, int intellect = 10, int mood = 50, int money = 100, int comrades = 0)
        {
            // The text table has no fields and only "en", so lookups find nothing to replace.
            var localizer = new GameObject("Localizer").AddComponent<DsLocalizer>()
                .Set("localizedText", Asset<TextTable>().Set("languages", new List<string> { "en" }).Set("fields", new List<TextTable.Field>()));
            localizer.SetLanguage("en");
            // The localizer, random generator and later the player are static, shared by every
            // test in the process, so each Start replaces the previous ones.
            World.ProvideLocalizer(localizer);
            RandomLocator.ProvideRandomGenerator(new UnityRandom());
            // Stops any conversation an earlier test left running in the static DialogueManager.
            PixelCrushers.DialogueSystem.DialogueManager.StopConversation();

            // Created inactive, so all the Set calls below reach the player before its Awake at
            // the Wake call.
            var player = Inactive<PlayerCharacter>("Player");
            var go = player.gameObject;
            go.AddComponent<UsedHappenings>().Set("recurrenceDistance", 3);
            // The same limits asset is given to the player and to the opinions initializer.
            var limits = Asset<CharacterLimitsSettings>().Set("minValue", 1).Set("averageValue", 10).Set("maxValue", 20);
            // This single rank, with a pay multiplier of 1, a wage of 200 and costs of 40, gives
            // the 80-denarii pay that LullTurnTests asserts.
            var rank = new Rank().Set("level", 1).Set("name", "RANK_MILES").Set("superiorName", "OP_CENTURION").Set("payMultiplier", 1f);
            player
                .Set("initialAttributes", Asset<DataAttributesInitializer>().Set("strength", 10).Set("endurance", 10).Set("constitution", 10)
                    .Set("quickness", 10).Set("coordination", 10).Set("charisma", charisma).Set("awareness", 10).Set("intellect", intellect))
                .Set("initialSkills", Asset<SkillsData>().Set("shortSword", 10).Set("shield", 10).Set("javelin", 5))
                .Set("initialStats", Asset<StatsDataInitializer>().Set("mood", mood).Set("virtue", 0))
                .Set("invInitializer", Asset<InventoryInitializer>().Set("inventoryMaker", Items.HumanoidMaker())
                    .Set("heldWeapon", Asset<Vellezo.Dorvevan.Equipment.Weapons.WeaponSpecificData>().Set("weaponTypeData", Items.WeaponType("WPN_GLADIUS")))
                    .Set("wornArmorPieces", new List<Vellezo.Dorvevan.Equipment.Armors.ArmorSpecificData>())
                    .Set("storageWeapons", new List<Vellezo.Dorvevan.Equipment.Weapons.WeaponSpecificData>())
                    .Set("storageArmorPieces", new List<Vellezo.Dorvevan.Equipment.Armors.ArmorSpecificData>()))
                .Set("body", Asset<HumanoidBodyType>().Set("naturalParameters", Asset<BodyParameters>().Set("minDamage", 1).Set("maxDamage", 2)))
                .Set("shortSwordComparison", Asset<SkillsShortSwordComparison>())
                .Set("characterLimits", limits)
                .Set("opinionsIni", Asset<OpinionsInitializer>().Set("comradesName", "OP_COMRADES").Set("centurionName", "OP_CENTURION")
                    .Set("proconsulName", "OP_PROCONSUL").Set("characterLimits", limits))
                .Set("rank", go.AddComponent<PlayerRank>().Set("ranksData", Asset<RanksData>().Set("ranks", new[] { rank })))
                .Set("money", go.AddComponent<MoneyPouch>().Set("startingMoney", money).Set("basicYearlyWage", 200).Set("yearlyFixedCosts", 40))
                .Set("overtrainingStressSettings", Asset<StressRiskSettings>().Set("allowedExercisesPerType", 5).Set("allowedFailuresPerType", 5)
                    .Set("maxBuildup", 10).Set("lowThreshold", 5).Set("middleThreshold", 7).Set("highThreshold", 9))
                .Set("narrationNoticeWriter", go.AddComponent<NarrationNoticeWriter>())
                .Set("gameOverGenerator", go.AddComponent<GameOverGenerator>())
                .Set("hofHandler", go.AddComponent<PlayerHallOfFameHandler>())
                .Set("broadcaster", go.AddComponent<PlayerBroadcaster>())
                .Set("narrationReporter", go.AddComponent<NarrationReporter>());
            // InitInventory and the comrades score are set on the woken player, and only then is
            // it published through PlayerLocator.
            player.Wake();
            player.InitInventory(null, null);
            player.PlayerOpinions.Comrades.Score = comrades;
            PlayerLocator.ProvidePlayer(player);
            return player;
        }

        // Collects the alerts shown to the player.
        public static List<string> Alerts()
        {
            // The list is filled as alerts arrive, so it is read after the action under test.
            var alerts = new List<string>();
            Listen(e => alerts.Add(e.Message));
            return alerts;
        }

        public static List<AlertEventArgs> AlertEvents()
        {
            var alerts = new List<AlertEventArgs>();
            Listen(alerts.Add);
            return alerts;
        }

        private static void Listen(System.Action<AlertEventArgs> collect)
        {
            // Nulls the event's private static field by reflection, dropping handlers added by
            // earlier tests or collectors. Calling Alerts and then AlertEvents would leave the
            // first list empty.
            typeof(AlertDispatcher).GetField("MessageDispatched", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            AlertDispatcher.MessageDispatched += (sender, e) => collect(e);
        }

        // A check that always succeeds (100) or always fails (0).
        public static NonCombatChecker Checker(int percentChance) =>
            Asset<NonCombatChecker>().Set("basePercentChance", percentChance).Set("scoreWeight", 0f)
                .Set("moodController", Asset<MoodController>().Set("moodSettings", new List<StatTier> { new StatTier().Set("level", 0).Set("modifier", 1f) }));

        public static NoticeEmbellisher Embellisher() => Asset<NoticeEmbellisher>();

        /// <summary>
        /// Texts are plain English with no localization, so tests can match words such as "up" or
        /// "down" directly.
        /// </summary>
        public static AlteredValueTemplate AlteredValues() =>
            Asset<AlteredValueTemplate>().Set("templateText", "[NAME] [ALT] by [QTY]").Set("opinionNameGenericText", "opinion of [OPINION]")
                .Set("increasePartText", "up").Set("decreasePartText", "down")
                .Set("valueNamePlaceholder", "NAME").Set("quantityPlaceholder", "QTY").Set("alterationTypePlaceholder", "ALT").Set("opinionTypePlaceholder", "OPINION")
                .Set("statLocalizationKeys", Asset<StatLocalizationKeys>().Set("mood", "Mood").Set("virtue", "Virtue"))
                .Set("noticeEmbellisher", Embellisher());

        /// <summary>
        /// With these templates, a pay of 80 reads "Pay of 80 denarii", the plural form being used
        /// for 80.
        /// </summary>
        public static MoneyMessageTemplate MoneyMessages() =>
            Asset<MoneyMessageTemplate>().Set("currencyPlural", "denarii").Set("currencySingular", "denarius")
                .Set("gainedTemplate", "Gained [QTY] [CUR]").Set("lostTemplate", "Lost [QTY] [CUR]").Set("regularPayTemplate", "Pay of [QTY] [CUR]")
                .Set("quantityPlaceholder", "QTY").Set("currencyPlaceholder", "CUR").Set("noticeEmbellisher", Embellisher());

        /// <summary>
        /// The asset is named after its conversation and points at it.
        /// </summary>
        public static Narration Narration(string conversation) => Asset<Narration>(conversation).Set("conversation", conversation);
    }
}
