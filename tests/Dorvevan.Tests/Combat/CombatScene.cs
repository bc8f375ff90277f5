using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using Vellezo.Dorvevan.Combat;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Dorvevan.Combat.Actions.Helpers.CheckFormulas;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Sub;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions.Containers;
using Vellezo.Dorvevan.Combat.PreliminaryLosses;
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Combat.Environment;
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Combat.Messages;
using Vellezo.Dorvevan.Combat.Rotation;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.Timers;
using Vellezo.Dorvevan.Combat.UI.GroundCondition;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Options;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Effects;
using Vellezo.Dorvevan.Combat.UI.Messages;
using Vellezo.Dorvevan.Combat.UI.Stats.Texts;
using Vellezo.Dorvevan.Combat.UI.Targeting;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Interface.UInput.Triggers;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Dorvevan.Tests.Characters;
using Xunit;
using static Dorvevan.Tests.Combat.Scene;
using Dorvevan.Tests.Equipment;

namespace Dorvevan.Tests.Combat
{
    // The combat scene: its combat UI and its combat data, filled in as the designers fill them.
    internal static class CombatScene
    {
        // The combat UI of the first scene, with its action choice containers.
        public static CombatUI CombatUI() => FromFirstScene(Vellezo.Dorvevan.Host.FirstScene.CombatUI);

        // The combat maker of the first scene, with its combat settings over the combat scene's spatial settings.
        public static CombatMaker CombatMaker(CombatUI ui, PlayerCharacter player)
        {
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
