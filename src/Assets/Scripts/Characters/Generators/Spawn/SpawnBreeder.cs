/*
 * Chooses the character template for the next spawn and spawns it. A running count of spawns
 * decides which entries apply: entries whose Index equals the count take priority, and otherwise
 * the Index 0 entries are drawn by weight.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	public class SpawnBreeder
	{
		private IEnumerable<WeightedSpawnedCharacter> spawnedChars;
		/// <summary>
		/// Starts at 0 and is raised before the lookup, so the first spawn looks for Index 1. It
		/// rises on every call, fallback spawns included, and Spawner reads it through
		/// SpawnedCounter.
		/// </summary>
		private int spawnedCounter;

		public SpawnBreeder(IEnumerable<WeightedSpawnedCharacter> spawnedChars)
		{
			this.spawnedChars = spawnedChars;
			spawnedCounter = 0;
		}

		public int SpawnedCounter
		{
			get{ return spawnedCounter; }
		}

		public ICharacter BreedSpawn()
		{
			spawnedCounter++;
			// The Where queries are lazy and run again on each Count() and enumeration over the
			// same list.
			var charactersSpecificToThisSpawn = spawnedChars.Where(wsc => wsc.Index == spawnedCounter);
			var charactersToUse = charactersSpecificToThisSpawn.Count() > 0
				? charactersSpecificToThisSpawn
				: spawnedChars.Where(wsc => wsc.Index == 0);
			// A single candidate is spawned directly with no weighted draw. Several candidates,
			// whether index-specific or Index 0, go through ProportionValue with their weights.
			if (charactersToUse.Count() == 1)
			{
				return charactersToUse.FirstOrDefault().SpawnedCharacter.Spawn();
			}
			var weightedValues = new List<ProportionValue<AbstractSpawnedCharacter>>();
			foreach (var weightedSpawned in charactersToUse)
			{
				weightedValues.Add(ProportionValue.Create(weightedSpawned.Weight, weightedSpawned.SpawnedCharacter));
			}
			return ProportionValue.ChooseByRandom(weightedValues, RandomLocator.RandomGenerator).Value.Spawn();
		}
	}

}
