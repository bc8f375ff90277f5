/*
 * Builds combat participants for tests the way a combat scene holds them. NPCs and the player each
 * get a CombatDepiction, a Fighter sharing the spatial settings made by Spatial(), and an action
 * handler of the caller's type T. Callers can fill the handler through a callback before it is
 * used. Fighters must then be passed to Face, which gives each one a Side before any acting or
 * display. Weapon builds a weapon asset whose category carries the reach and skill type the combat
 * rules read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Characters.TypeFactories;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.Fighters;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory;
using Dorvevan.Tests.Characters;
using static Dorvevan.Tests.Combat.Scene;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Combat
{
    // The fighters of a combat scene: characters with their Fighter and action handler components.
    internal static class Arena
    {
        /// <summary>
        /// Returns a new asset on each call. It is used by every Fighter made here and by
        /// CombatScene's combat settings, so reach rules match across a test.
        /// </summary>
        public static SpatialSettings Spatial() =>
            Asset<SpatialSettings>(s => s.Set("inferiorReachCoefficient", 0.8f).Set("phalanxMinReach", 5).Set("enclosedSpaceMaxReach", 3f)
                .Set("enclosedExemptWeapon", WeaponSkillType.ShortSword));

        /// <summary>
        /// The reach and skill are written onto the category of the Items weapon type with this id,
        /// and the specific weapon asset then points to that type. FighterDetailsTests builds its
        /// reaches of 2 and 4 this way.
        /// </summary>
        public static WeaponSpecificData Weapon(string id, int reach, WeaponSkillType skill)
        {
            var type = WeaponType(id);
            ((WeaponCategoryData)type.Get("category")).Set("reach", reach).Set("skillType", skill);
            return Asset<WeaponSpecificData>(w => w.Set("weaponTypeData", type));
        }

        // A non-player character as the spawners breed it, with the handler T choosing its actions.
        public static Character Npc<T>(string name, WeaponSpecificData weapon, Action<T> fillHandler = null) where T : ActionHandler
        {
            // Components are added inside the Make callback, before the character's initial data
            // is set. Armed then builds the inventory from the invInitializer given here.
            return World.Make<Character>(c =>
            {
                var go = c.gameObject;
                go.AddComponent<CombatDepiction>();
                go.AddComponent<Fighter>().Set("spatialSettings", Spatial());
                var handler = go.AddComponent<T>();
                // Lets a test set handler fields such as aiSettings or accessibleActions right
                // after the handler is added.
                fillHandler?.Invoke(handler);
                // Attributes of 50 and skills of 40 are the values later tests read, such as the
                // "40" throwing skill on the details screen.
                c.Set("initialAttributes", World.Attributes(50))
                    .Set("initialSkills", World.Skills(40))
                    .Set("initialStats", Asset<StatsDataInitializer>(s => s.Set("mood", 50)))
                    .Set("invInitializer", Asset<InventoryInitializer>(i => i.Set("inventoryMaker", HumanoidMaker()).Set("heldWeapon", weapon)
                        .Set("wornArmorPieces", new List<ArmorSpecificData>())
                        .Set("storageWeapons", new List<WeaponSpecificData>())
                        .Set("storageArmorPieces", new List<ArmorSpecificData>())))
                    .Set("charName", name)
                    .Set("characterTypeFactory", Asset<HumanCharacterTypeFactory>(f => f.Set("body", World.Body())));
            }).Armed();
        }

        // The player of the combat scene, with his Fighter and his action handler.
        public static PlayerCharacter Player<T>(Action<T> fillHandler = null) where T : ActionHandler
        {
            // The player gets rank 0 ("miles") with the first scene's rotation handler, as
            // EndOfCombatTests expects of a simple soldier.
            var player = World.Player(ranks: World.Ranks(World.Rank(0, "miles").Set("rotationHandler", Vellezo.Dorvevan.Host.FirstScene.Rotations())));
            var go = player.gameObject;
            // Unity holds back Awake and OnEnable on an inactive GameObject. Adding the components
            // while it is off means the handler is already filled when those callbacks run on
            // reactivation.
            go.SetActive(false);
            go.AddComponent<CombatDepiction>();
            var fighter = go.AddComponent<Fighter>().Set("spatialSettings", Spatial());
            var handler = go.AddComponent<T>();
            fillHandler?.Invoke(handler);
            go.SetActive(true);
            // The fighter and handler are also stored in the player's own fields, so the player
            // holds these exact components.
            player.Set("fighter", fighter).Set("actionHandler", handler);
            return player;
        }

        /// <summary>
        /// Builds the inventory from the invInitializer set in Npc, holding the given weapon, then
        /// returns the same character so Npc can chain it after Make.
        /// </summary>
        private static Character Armed(this Character character)
        {
            character.InitInventory(null, null);
            return character;
        }

        // Both sides of a combat, prepared as the combat prepares its participants.
        public static void Face(ICharacter one, params ICharacter[] others) => Face(one, others, enclosed: false);

        /// <summary>
        /// The first character's Side lists all the others. Each other character's Side lists only
        /// the first, so the others never face one another. The enclosed flag goes to every Side.
        /// </summary>
        public static void Face(ICharacter one, ICharacter[] others, bool enclosed)
        {
            one.Fighter.PrepareForCombat(new Side(new List<ICharacter>(others), enclosed, 1f));
            foreach (var other in others)
            {
                other.Fighter.PrepareForCombat(new Side(new List<ICharacter> { one }, enclosed, 1f));
            }
        }
    }
}
