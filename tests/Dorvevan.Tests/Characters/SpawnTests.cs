/*
 * Tests how enemies are spawned from templates and what spawning them leaves behind. A
 * SpawnerFactory builds a spawner that sends out a first line, replacements up to a total
 * quantity, and reinforcements on set rounds. Each spawned character is a varied copy of a
 * template that carries its own defeat gains and an on-defeat Lua action. Other tests cover
 * choosing which character the Nth spawn is, the fatigue a broken phalangite inherits, and the
 * limits that clamp the player's skills.
 */
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using Vellezo.Dorvevan.Characters.Generators.Spawn.OnDefeat;
using Vellezo.Dorvevan.Characters.Generators.Spawn.OnSpawn;
using Vellezo.Dorvevan.Characters.Generators.Varieties;
using Vellezo.Dorvevan.Characters.Stats;
using Xunit;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Characters
{
    public class SpawnTests
    {
        /// <summary>
        /// Min and max are equal, so the variety always yields exactly this value and the
        /// assertions can be exact.
        /// </summary>
        private static CharacterValueVariety Exactly(int value) => Asset<CharacterValueVariety>("Value").Set("min", value).Set("max", value);

        /// <summary>
        /// Veles changes strength, two skills, mood and starting damage of the template, and adds
        /// its own gain and on-defeat Lua; all other values are expected to stay the template's.
        /// </summary>
        private static SpawnedCharacter Veles(Character template) =>
            Asset<SpawnedCharacter>("Veles").Set("character", template)
                .Set("attributesVariety", Asset<AttributesVariety>("VelesAttributes").Set("strength", Exactly(60)))
                .Set("skillsVariety", Asset<SkillsVariety>("VelesSkills").Set("shortSword", Exactly(35)).Set("polearm", Exactly(45)))
                .Set("gainOnDefeat", World.Gain(mood: 1, comrades: 1, superior: 1, commander: 1, score: 7))
                .Set("initialStats", Asset<StatsDataInitializer>("VelesStats").Set("mood", 70).Set("virtue", 0))
                .Set("priorDamage", Asset<PriorDamage>("Wounds").Set("healthDamageMin", 5).Set("healthDamageMax", 5).Set("fatigueMin", 10).Set("fatigueMax", 10))
                .Set("onDefeatExecutorFactories", new OnDefeatExecutorFactory[] { Asset<LuaOnDefeatExecutorFactory>("OnDefeat").Set("luaCode", "Variable[\"VelesSlain\"] = 1") })
                .Set("nameOverride", "enemy.veles");

        /// <summary>
        /// An index of 0 is the default and marks an unindexed character; the breeder test shows
        /// how indexes are matched.
        /// </summary>
        private static WeightedSpawnedCharacter Weighted(AbstractSpawnedCharacter spawned, int index = 0) =>
            new WeightedSpawnedCharacter().Set("spawnedCharacter", spawned).Set("index", index);

        [Fact]
        public void ASpawnerFieldsTheFirstLineReplacementsAndTimedReinforcementsAsVariedFromTheTemplate()
        {
            var player = World.Player();
            var template = World.Enemy("enemy.hastatus", World.Gain(mood: 0, comrades: 0, superior: 0, commander: 0, score: 10));
            var veles = new List<WeightedSpawnedCharacter> { Weighted(Veles(template)) };
            // With 3 in total and a first line of 2, one replacement is left; the timed spawner
            // fires on round 3 only, because its min and max are both 3.
            var factory = new SpawnerFactory().Set("quantity", 3).Set("firstLineSize", 2).Set("spawnedChars", veles)
                .Set("timedSpawnerFactories", new List<TimedSpawnerFactory>
                {
                    new TimedSpawnerFactory().Set("roundMin", 3).Set("roundMax", 3).Set("quantity", 1).Set("alertMessage", "spawn.reinforcements").Set("spawnedChars", veles)
                });

            var spawner = factory.MakeSpawner();
            // Spawn returns the first line as a sequence of characters.
            var firstLine = spawner.Spawn().Cast<Character>().ToList();

            Assert.Equal(2, firstLine.Count);
            var spawned = firstLine[0];
            // The spawned character is a separate object, and the template's own name stays
            // unchanged.
            Assert.NotSame(template, spawned);
            Assert.Equal("enemy.veles", spawned.CharName);
            Assert.Equal(60, spawned.Attributes.Strength);
            // Endurance has no variety, so it keeps the template's 40, just as shield keeps 30.
            Assert.Equal(40, spawned.Attributes.Endurance);
            Assert.Equal(35, spawned.Skills.ShortSword);
            Assert.Equal(45, spawned.Skills.Polearm);
            Assert.Equal(30, spawned.Skills.Shield);
            Assert.Equal(70, spawned.Stats.Mood);
            // Prior damage of 5 to 5 takes exactly 5 health off the maximum and sets fatigue to
            // 10.
            Assert.Equal(spawned.Stats.MaxHealth - 5, spawned.Stats.Health);
            Assert.Equal(10, spawned.Stats.Fatigue);
            Assert.Equal("enemy.hastatus", template.CharName);

            Assert.True(spawner.CanSpawnMore);
            spawner.SpawnReplacement();
            // The single replacement uses up the quantity of 3.
            Assert.False(spawner.CanSpawnMore);
            Assert.Empty(spawner.TimedSpawnersForThisRound(2));
            var reinforcement = Assert.Single(spawner.TimedSpawnersForThisRound(3));
            Assert.Equal("spawn.reinforcements", reinforcement.SpawnMessageLocKey);
            // The reinforcement brings one character, as its quantity of 1 says.
            Assert.Single(reinforcement.Spawn);

            // The veles's own gain applies, so the expected score is 7, not the template's 10.
            spawned.DefeatByPlayerProcessor.Process(player, spawned.CharName, new NullDefeatedByPlayerFeedback());
            // OnDefeat runs the Lua executor, which sets the dialogue variable read below.
            spawned.OnDefeat(player);
            Assert.Equal(7, player.DefeatedEnemies.Score);
            Assert.Equal(1, DialogueLua.GetVariable("VelesSlain").AsInt);
        }

        [Fact]
        public void TheNthSpawnTakesTheCharacterIndexedNAndTheOthersTheUnindexedOnes()
        {
            World.Player();
            var template = World.Enemy("enemy.hastatus", World.Gain(0, 0, 0, 0, 0));
            var common = Asset<SpawnedCharacter>("Common").Set("character", template).Set("nameOverride", "enemy.common");
            var leader = Asset<SpawnedCharacter>("Leader").Set("character", template).Set("nameOverride", "enemy.leader");
            var breeder = new SpawnBreeder(new[] { Weighted(common), Weighted(leader, index: 2) });

            // The three names come from three successive BreedSpawn calls on the same breeder.
            var names = Enumerable.Range(0, 3).Select(i => breeder.BreedSpawn().CharName).ToArray();

            // The leader, indexed 2, takes the second spawn; the unindexed common character fills
            // spawns 1 and 3, so the count starts at 1.
            Assert.Equal(new[] { "enemy.common", "enemy.leader", "enemy.common" }, names);
        }

        [Fact]
        public void ABrokenPhalangiteInheritsPartOfThePhalanxFatigue()
        {
            var player = World.Player();
            player.DefeatedEnemies.LastPhalanxBrokenFatigue = 40;
            var phalangite = World.Enemy("enemy.phalangite", World.Gain(0, 0, 0, 0, 0));

            // Half of the last broken phalanx fatigue is the lowest value the new phalangite can
            // inherit.
            Asset<BrokenPhalangiteOnSpawnExecutorFactory>("Broken").Set("minFatigueFactor", 0.5f).MakeOnSpawnExecutor().ExecuteOnSpawn(phalangite);

            // With 40 recorded and a factor of 0.5, the fatigue falls between 20 and 40;
            // World.Player provides a real random generator, so only the range is checked.
            Assert.InRange(phalangite.Stats.Fatigue, 20, 40);
        }

        /// <summary>
        /// The limits are 1 to 100: 150 is lowered to 100, -5 is raised to 1, and 70 stays as it
        /// is.
        /// </summary>
        [Theory]
        [InlineData(150, 100)]
        [InlineData(-5, 1)]
        [InlineData(70, 70)]
        public void ThePlayersSkillsStayWithinTheCharacterLimits(int trained, int kept)
        {
            var player = World.Player();

            player.Skills.ShortSword = trained;
            player.Skills.Javelin = trained;

            Assert.Equal(kept, player.Skills.ShortSword);
            Assert.Equal(kept, player.Skills.Javelin);
        }
    }
}
