using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using Vellezo.Dorvevan.Combat;
using Vellezo.Dorvevan.Combat.Environment;
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Combat.PreliminaryLosses;
using Vellezo.Dorvevan.Combat.Timers;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Dorvevan.Tests.Characters;
using static Dorvevan.Tests.Combat.Scene;

namespace Dorvevan.Tests.Combat
{
    // The combat scene: its combat UI and its combat data, filled in as the designers fill them.
    internal static class CombatScene
    {
        // The combat UI of the first scene, with its action choice containers.
        public static CombatUI CombatUI() => FromFirstScene((root, prefabs) => Vellezo.Dorvevan.Host.FirstScene.CombatUI(root, prefabs, World.Limits()));

        // The combat maker of the first scene, with its combat settings over the combat scene's spatial settings.
        public static CombatMaker CombatMaker(CombatUI ui, PlayerCharacter player)
        {
            // The locator gets its music player before the maker is built, on a GameObject of its
            // own with its own AudioSource.
            AudioPlayerLocator.ProvideMusicPlayer(new AudioPlayer(new GameObject("music").AddComponent<AudioSource>(), "music"));
            return FromFirstScene((root, prefabs) => Vellezo.Dorvevan.Host.FirstScene.CombatMaker(root, ui, player,
                Vellezo.Dorvevan.Host.FirstScene.CombatSettings(Arena.Spatial(), World.Limits()), prefabs));
        }

        // A combat context as the combat's data asset makes it.
        public static CombatContext Context(CombatType type) => new CombatContext(Data(type), new LuaPreliminaryDamageReader());

        // The combat's data asset: who comes to fight, where, for how long, and what follows.
        public static CombatContextData Data(CombatType type, Character enemyTemplate = null, TimedEndCombatFactory timedEnd = null, Narration endNarration = null)
        {
            SpawnerFactory Spawner(Character template) => new SpawnerFactory()
                .Set("quantity", template == null ? 0 : 1).Set("firstLineSize", template == null ? 0 : 1)
                .Set("spawnedChars", template == null ? new List<WeightedSpawnedCharacter>() : new List<WeightedSpawnedCharacter>
                {
                    new WeightedSpawnedCharacter().Set("spawnedCharacter", Asset<SpawnedCharacter>(c => c.Set("character", template)))
                })
                .Set("timedSpawnerFactories", new List<TimedSpawnerFactory>());
            // Allies are always empty, both sides fight on slope 1, and the end loot holds no
            // weapons or armors. The timed end and the end narration may stay null.
            return Asset<CombatContextData>(d => d.Set("enemySpawnerFactory", Spawner(enemyTemplate)).Set("allySpawnerFactory", Spawner(null))
                .Set("environmentPlayer", Asset<EnvironmentConditions>(e => e.Set("slopeCoefficient", 1f)))
                .Set("environmentEnemy", Asset<EnvironmentConditions>(e => e.Set("slopeCoefficient", 1f)))
                .Set("combatEndLootMaker", Asset<PredefinedLootMaker>(l => l.Set("weapons", new List<WeaponSpecificData>()).Set("armors", new List<ArmorSpecificData>())))
                .Set("timedEndFactory", timedEnd)
                .Set("combatEndNarration", endNarration)
                .Set("combatType", type));
        }

    }
}
