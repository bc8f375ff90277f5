using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Characters.TypeFactories;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.Fighters;
using Vellezo.Dorvevan.Combat.Fighters.Regeneration;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Utils;
using static Dorvevan.Tests.Characters.World;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Actions
{
    // A dice whose checks land as told, in turn (the last one repeats); a sure or impossible chance lands as it must.
    // Every interval gives its lower end.
    internal class Dice : IRandom
    {
        private readonly bool[] outcomes;
        private int next;

        public Dice(params bool[] outcomes) => this.outcomes = outcomes;

        public bool Roll(float p)
        {
            if (p >= 1f || p <= 0f)
            {
                return p >= 1f;
            }
            return outcomes[System.Math.Min(next++, outcomes.Length - 1)];
        }

        public int RollInterval(int min, int max) => min;
        public float RollInterval(float min, float max) => min;
        public bool RollOneToN(int n) => Roll(1f / n);
    }

    // The combat scene's fighters and the assets of the combat actions, filled in as the designers fill them.
    internal static class Arena
    {
        public static readonly List<string> Messages = new List<string>();
        public static readonly List<string> LogMessages = new List<string>();

        static Arena()
        {
            CombatMessageStream.Message += (s, e) => Messages.Add(e.Message);
            CombatMessageStream.LogMessage += (s, e) => LogMessages.Add(e.Message);
        }

        // Locators as the game start provides them; the dice decides every check.
        public static void Open(params bool[] checks)
        {
            ProvideLocalizer(new NullLocalizer());
            RandomLocator.ProvideRandomGenerator(new Dice(checks));
            Time.timeScale = 1f;
            AudioPlayerLocator.ProvideSfxPlayer(new AudioPlayer(new GameObject("sfx").AddComponent<AudioSource>(), "sfx"));
            Messages.Clear();
            LogMessages.Clear();
        }

        public static SpatialSettings Spatial() =>
            Asset<SpatialSettings>("Spatial").Set("inferiorReachCoefficient", 0.8f).Set("phalanxMinReach", 10)
                .Set("enclosedSpaceMaxReach", 3f).Set("enclosedSpaceAttackCoefficient", 0.5f).Set("enclosedSpaceDefenseCoefficient", 0.5f);

        public static MainCombatSettings Settings()
        {
            return Asset<MainCombatSettings>("MainCombatSettings")
                .Set("armorBypassSettings", Asset<ArmorBypassSettings>("ArmorBypass").Set("normalMultiplier", 1f).Set("softSpotMultiplier", 2f))
                .Set("characterLimitsSettings", Limits())
                .Set("spatialSettings", Spatial())
                .Set("stanceLossSettings", Asset<StanceLossSettings>("StanceLoss")
                    .Set("attackerMissedLossMin", 0.1f).Set("attackerMissedLossMax", 0.2f)
                    .Set("feintLossMin", 0.2f).Set("feintLossMax", 0.3f)
                    .Set("knockdownLossMin", 0.3f).Set("knockdownLossMax", 0.4f)
                    .Set("knockdownMissedLossMin", 0.15f).Set("knockdownMissedLossMax", 0.25f)
                    .Set("unpreparedAfterThrowMin", 0.05f).Set("unpreparedAfterThrowMax", 0.1f)
                    .Set("feintResistedCoeff", 0.5f).Set("knockdownResistedDefenderCoeff", 0.5f).Set("knockdownResistedAttackerCoeff", 0.5f))
                .Set("fatigueCostSettings", Asset<FatigueCostSettings>("FatigueCost").Set("attack", 2).Set("feint", 1).Set("knockdown", 3).Set("recover", 1));
        }

        public static List<StatTier> Tiers() => new List<StatTier> { new StatTier().Set("level", 0).Set("modifier", 1f) };

        public static CombatScoreCalculator ScoreCalculator() =>
            Asset<CombatScoreCalculator>("ScoreCalculator").Set("scoreDampener", 10f).Set("stanceCoeffLowerBound", 0.5f)
                .Set("fatigueController", Asset<FatigueController>("Fatigue").Set("fatigueSettings", Tiers()))
                .Set("moodController", Asset<MoodController>("Mood").Set("moodSettings", Tiers()));

        public static InCombatChecker Checker() =>
            Asset<InCombatChecker>("InCombatChecker").Set("scoreDampener", 10f).Set("stanceScoreCoefficentLBound", 0.5f)
                .Set("fatigueController", Asset<FatigueController>("Fatigue").Set("fatigueSettings", Tiers()))
                .Set("moodController", Asset<MoodController>("Mood").Set("moodSettings", Tiers()));

        public static SimpleAudioEvent Sound() => Asset<SimpleAudioEvent>("Sound").Set("clips", new AudioClip[0]);

        public static CombatMessageTemplate Template(string key, string log = null) =>
            Asset<CombatMessageTemplate>(key).Set("basicMessage", key).Set("logMessage", log ?? key + ".log");

        public static T Container<T>(string action) where T : BasicMessageContainer, new() =>
            new T().Set("opening", Template(action + ".opening")).Set("success", Template(action + ".success")).Set("failure", Template(action + ".failure"));

        // A soldier of the combat scene: the character, its fighter and its depiction on the same object.
        public static Character Soldier(string name, bool regenerates = false)
        {
            var character = Make<Character>(c =>
            {
                c.gameObject.AddComponent<Fighter>().Set("spatialSettings", Spatial());
                c.gameObject.AddComponent<CombatDepiction>();
                // the body as loaded from disk: its parts are set when it is enabled
                var body = Body().Set("parts", null);
                Management.Stage.Send(body, "OnEnable");
                if (regenerates)
                {
                    c.gameObject.AddComponent<RegenerateCooldownRegulator>();
                }
                c.Set("initialAttributes", Attributes(50).Set("constitution", 30))
                    .Set("initialSkills", Skills(40))
                    .Set("initialStats", Asset<StatsDataInitializer>("Stats").Set("mood", 50).Set("virtue", 0))
                    .Set("invInitializer", Asset<InventoryInitializer>("Inventory").Set("inventoryMaker", HumanoidMaker())
                        .Set("wornArmorPieces", new List<Vellezo.Dorvevan.Equipment.Armors.ArmorSpecificData>())
                        .Set("storageWeapons", new List<Vellezo.Dorvevan.Equipment.Weapons.WeaponSpecificData>())
                        .Set("storageArmorPieces", new List<Vellezo.Dorvevan.Equipment.Armors.ArmorSpecificData>()))
                    .Set("charName", name)
                    .Set("characterTypeFactory", Asset<HumanCharacterTypeFactory>("Humanoid").Set("body", body));
            });
            character.InitInventory(Weapon("gladius"), null);
            return character;
        }

        // Two soldiers facing each other, as the combat start prepares them.
        public static (Character attacker, Character defender) Duel()
        {
            var attacker = Soldier("attacker");
            var defender = Soldier("defender");
            Frames.Step();
            attacker.Fighter.PrepareForCombat(new Side(new List<ICharacter> { defender }, false, 1f));
            defender.Fighter.PrepareForCombat(new Side(new List<ICharacter> { attacker }, false, 1f));
            return (attacker, defender);
        }

        // Lets the depictions play until the end of the action.
        public static void Depict() => Frames.Step(30);
    }
}
