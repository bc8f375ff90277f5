/*
 * Builds the test scene: components are made the way a loaded scene makes them, with their fields
 * set before they wake, and the assets the characters read are filled in field by field. Player
 * also provides the localizer, random generator and player to the game's locators. So it replaces
 * whatever an earlier test provided, and a test that needs dice or a localizer with entries must
 * provide them after calling it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PixelCrushers;
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Common.Achievements;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.GameOver;
using Vellezo.Dorvevan.HallOfFame;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Rng;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Characters
{
    // The scene objects and assets that the characters' jobs run on, filled in as the designers fill them.
    internal static class World
    {
        // A GameObject holding T, its fields set before it wakes, as a scene loads it.
        public static T Make<T>(Action<T> fill = null) where T : Component
        {
            // The GameObject is named after the component type, which other code can use to find
            // it in the scene.
            var go = new GameObject(typeof(T).Name);
            // AddComponent on an inactive object postpones Awake and OnEnable until activation, so
            // the fields set by fill are in place when the component wakes.
            go.SetActive(false);
            var component = go.AddComponent<T>();
            fill?.Invoke(component);
            // Activating the object is what wakes the component and every component added inside
            // fill.
            go.SetActive(true);
            return component;
        }

        // The game's localizer over a text table holding the given (key, text) pairs; other keys read as themselves.
        public static void ProvideLocalizer(params (string key, string text)[] texts)
        {
            var fields = new List<TextTable.Field>();
            foreach (var (key, text) in texts)
            {
                // Each field holds one text, for the table's single language.
                fields.Add(new TextTable.Field { fieldName = key, texts = new List<string> { text } });
            }
            // "en" is the only language, which matches the one text in each field.
            var table = Asset<TextTable>("Texts").Set("languages", new List<string> { "en" }).Set("fields", fields);
            // With no pairs the table is empty, which is how World.Player sets up its default
            // localizer.
            ProvideLocalizer(Make<DsLocalizer>(l => l.Set("localizedText", table)));
        }

        // Provides the localizer as the game start does (the locator is internal to the game).
        public static void ProvideLocalizer(ILocalizer localizer) =>
            typeof(DsLocalizer).Assembly.GetType("Vellezo.Dorvevan.Interface.Localization.TranslationLocator").GetMethod("Provide", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { localizer });

        /// <summary>
        /// Minimum 1, average 50, maximum 100. Both the player's skills and its opinions read these
        /// limits, and SpawnTests checks the clamp to 1 and 100.
        /// </summary>
        public static CharacterLimitsSettings Limits() =>
            Asset<CharacterLimitsSettings>("Limits").Set("minValue", 1).Set("averageValue", 50).Set("maxValue", 100);

        /// <summary>
        /// All eight attributes get the same value, so a test only sets one figure.
        /// </summary>
        public static DataAttributesInitializer Attributes(int value) =>
            Asset<DataAttributesInitializer>("PlayerAttributes")
                .Set("strength", value).Set("endurance", value).Set("constitution", value).Set("quickness", value)
                .Set("coordination", value).Set("charisma", value).Set("awareness", value).Set("intellect", value);

        public static SkillsData Skills(int value) =>
            Asset<SkillsData>("PlayerSkills")
                .Set("shortSword", value).Set("longSword", value).Set("polearm", value).Set("axeMace", value)
                .Set("javelin", value).Set("shield", value).Set("unarmed", value);

        /// <summary>
        /// A rank's score is ten times its level, and every rank reports to a superior named
        /// "centurion".
        /// </summary>
        public static Rank Rank(int level, string name, float pay = 1f) =>
            new Rank().Set("level", level).Set("score", level * 10).Set("name", name).Set("superiorName", "centurion").Set("payMultiplier", pay);

        public static RanksData Ranks(params Rank[] ranks) => Asset<RanksData>("Ranks").Set("ranks", ranks);

        public static HumanoidBodyType Body()
        {
            // Each body part is its own asset, named by its id.
            BodyPartType Part(string id) => Asset<BodyPartType>(id).Set("bodyPartName", id);
            return Asset<HumanoidBodyType>("Humanoid")
                .Set("head", Part("head")).Set("neck", Part("neck")).Set("torso", Part("torso"))
                .Set("arm", Part("arm")).Set("groin", Part("groin")).Set("leg", Part("leg"))
                .Set("naturalParameters", Asset<BodyParameters>("Fists").Set("minDamage", 1).Set("maxDamage", 2))
                .Set("multiActionSetup", new MultiActionSetup());
        }

        // An enemy as its prefab holds it: a humanoid character fighting, with what it yields to the player when defeated.
        public static Character Enemy(string name, PlayerGain gains, PlayerGain deathAlterations = null)
        {
            // The Fighter and defeat components are added inside fill, so they wake together with
            // the character when Make activates the object.
            return Make<Character>(c =>
            {
                var go = c.gameObject;
                // Enemies start with attributes of 40, skills of 30 and mood 50; these are the
                // values the spawn tests expect unvaried fields to keep.
                c.Set("characterTypeFactory", Asset<Vellezo.Dorvevan.Characters.TypeFactories.HumanCharacterTypeFactory>("Human").Set("body", Body()))
                    .Set("initialAttributes", Attributes(40))
                    .Set("initialSkills", Skills(30))
                    .Set("initialStats", Asset<StatsDataInitializer>("Stats").Set("mood", 50).Set("virtue", 0))
                    .Set("invInitializer", Asset<InventoryInitializer>("Inventory").Set("inventoryMaker", HumanoidMaker())
                        .Set("wornArmorPieces", new List<Vellezo.Dorvevan.Equipment.Armors.ArmorSpecificData>())
                        .Set("storageWeapons", new List<Vellezo.Dorvevan.Equipment.Weapons.WeaponSpecificData>())
                        .Set("storageArmorPieces", new List<Vellezo.Dorvevan.Equipment.Armors.ArmorSpecificData>()))
                    .Set("charName", name);
                go.AddComponent<Vellezo.Dorvevan.Combat.Fighters.Fighter>();
                // The defeat gains are set on the processor that DefeatTests and SpawnTests call.
                go.AddComponent<Vellezo.Dorvevan.Characters.Defeat.DefeatByPlayerProcessor>().Set("gains", gains);
                // A KoProcessor is added only when death alterations are given, so by default an
                // enemy has no death alterations.
                if (deathAlterations != null)
                {
                    go.AddComponent<Vellezo.Dorvevan.Characters.Defeat.KoProcessor>().Set("deathAlterations", deathAlterations);
                }
            });
        }

        /// <summary>
        /// The score is shown unless hidden is set.
        /// </summary>
        public static PlayerGain Gain(int mood, int comrades, int superior, int commander, int score, bool hidden = false) =>
            Asset<PlayerGain>("Gain").Set("mood", mood).Set("comradesOp", comrades).Set("superiorOp", superior)
                .Set("commanderOp", commander).Set("score", score).Set("hiddenScore", hidden);

        // The player as the game scene holds it, provided to the locators as GameInitializer does.
        public static PlayerCharacter Player(int attributes = 50, int skills = 40, int money = 100, RanksData ranks = null)
        {
            // The localizer starts out empty, so any key reads as itself until a test provides
            // texts.
            ProvideLocalizer();
            // This replaces any dice an earlier test or helper provided, which is why Processor in
            // PromotionTests must be called after this.
            RandomLocator.ProvideRandomGenerator(new UnityRandom());
            // One limits asset is shared by the player's values and its opinions initializer.
            var limits = Limits();
            var player = Make<PlayerCharacter>(p =>
            {
                var go = p.gameObject;
                // UsedHappenings sits on the player's object before the player wakes.
                go.AddComponent<UsedHappenings>();
                // Without given ranks the player has two, miles and decanus (pay 1.5). The money
                // pouch starts at the given amount, with a wage of 200 and fixed costs of 50. The
                // opinions initializer scales comrades' opinion from charisma by 0.5.
                p.Set("initialAttributes", Attributes(attributes))
                    .Set("initialSkills", Skills(skills))
                    .Set("initialStats", Asset<StatsDataInitializer>("Stats").Set("mood", 50).Set("virtue", 0))
                    .Set("invInitializer", Asset<InventoryInitializer>("Inventory").Set("inventoryMaker", HumanoidMaker())
                        .Set("wornArmorPieces", new List<Vellezo.Dorvevan.Equipment.Armors.ArmorSpecificData>())
                        .Set("storageWeapons", new List<Vellezo.Dorvevan.Equipment.Weapons.WeaponSpecificData>())
                        .Set("storageArmorPieces", new List<Vellezo.Dorvevan.Equipment.Armors.ArmorSpecificData>()))
                    .Set("charName", "Player")
                    .Set("shortSwordComparison", Asset<SkillsShortSwordComparison>("Comparison").Set("longSword", 0.8f).Set("polearm", 0.5f).Set("axeMace", 0.7f))
                    .Set("characterLimits", limits)
                    .Set("opinionsIni", Asset<OpinionsInitializer>("Opinions").Set("comradesName", "comrades").Set("centurionName", "centurion")
                        .Set("proconsulName", "proconsul").Set("characterLimits", limits).Set("chaComradesOpCoefficient", 0.5f))
                    .Set("body", Body())
                    .Set("rank", go.AddComponent<PlayerRank>().Set("ranksData", ranks ?? Ranks(Rank(0, "miles"), Rank(1, "decanus", 1.5f))))
                    .Set("money", go.AddComponent<MoneyPouch>().Set("startingMoney", money).Set("basicYearlyWage", 200).Set("yearlyFixedCosts", 50))
                    .Set("overtrainingStressSettings", Asset<StressRiskSettings>("Stress"))
                    .Set("narrationNoticeWriter", go.AddComponent<NarrationNoticeWriter>())
                    .Set("gameOverGenerator", go.AddComponent<GameOverGenerator>())
                    .Set("hofHandler", go.AddComponent<PlayerHallOfFameHandler>())
                    .Set("broadcaster", go.AddComponent<PlayerBroadcaster>())
                    .Set("narrationReporter", go.AddComponent<NarrationReporter>());
            });
            // The player is provided only after Make has woken it, so anything reading it through
            // the locator finds it initialised.
            PlayerLocator.ProvidePlayer(player);
            return player;
        }
    }
}
