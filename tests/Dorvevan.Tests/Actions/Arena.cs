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
using static Vellezo.Dorvevan.Host.FirstScene;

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
            // Sure and impossible chances use no outcome, so the test data lists only the checks
            // that can go either way.
            if (p >= 1f || p <= 0f)
            {
                return p >= 1f;
            }
            // The last outcome repeats forever. An empty list makes any uncertain check throw, so
            // Open needs at least one outcome.
            return outcomes[System.Math.Min(next++, outcomes.Length - 1)];
        }

        public int RollInterval(int min, int max) => min;
        public float RollInterval(float min, float max) => min;
        /// <summary>
        /// With n = 1 the chance is sure and uses no outcome.
        /// </summary>
        public bool RollOneToN(int n) => Roll(1f / n);
    }

    // The combat scene's fighters and the assets of the combat actions, filled in as the designers fill them.
    internal static class Arena
    {
        /// <summary>
        /// Shared by every test. Open clears them, so a test sees only its own messages.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        public static readonly List<string> LogMessages = new List<string>();

        /// <summary>
        /// Subscribed once, in the static constructor. Subscribing in Open would add another
        /// listener per test and duplicate every message.
        /// </summary>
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
            // Time.timeScale is static, so it is reset for every test.
            Time.timeScale = 1f;
            AudioPlayerLocator.ProvideSfxPlayer(new AudioPlayer(new GameObject("sfx").AddComponent<AudioSource>(), "sfx"));
            Messages.Clear();
            LogMessages.Clear();
        }

        public static SpatialSettings Spatial() =>
            Asset<SpatialSettings>("Spatial").Set("inferiorReachCoefficient", 0.8f).Set("phalanxMinReach", 10)
                .Set("enclosedSpaceMaxReach", 3f).Set("enclosedSpaceAttackCoefficient", 0.5f).Set("enclosedSpaceDefenseCoefficient", 0.5f);

        // The first scene's combat settings, over the combat scene's spatial settings.
        public static MainCombatSettings Settings() => CombatSettings(Spatial(), Limits());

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
                // ActionTests' expected numbers rest on these values, such as health 30 and the 50
                // in recover's 50 / 250.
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
            // Every soldier holds a gladius, and the tests compute damage from its MinDamage.
            character.InitInventory(Weapon("gladius"), null);
            return character;
        }

        // Two soldiers facing each other, as the combat start prepares them.
        public static (Character attacker, Character defender) Duel()
        {
            var attacker = Soldier("attacker");
            var defender = Soldier("defender");
            // The new soldiers get one frame before their fighters are prepared for combat.
            Frames.Step();
            // Each side lists only the opponent, so each soldier faces the other.
            attacker.Fighter.PrepareForCombat(new Side(new List<ICharacter> { defender }, false, 1f));
            defender.Fighter.PrepareForCombat(new Side(new List<ICharacter> { attacker }, false, 1f));
            return (attacker, defender);
        }

        // Lets the depictions play until the end of the action.
        public static void Depict() => Frames.Step(30);
    }
}
