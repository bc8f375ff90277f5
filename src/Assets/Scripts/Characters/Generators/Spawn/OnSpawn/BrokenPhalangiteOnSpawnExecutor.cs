/*
 * Gives a newly spawned character a Fatigue value based on the Fatigue recorded when the player
 * last broke a phalanx. The value is rolled between a floor, scaled down from that recorded value,
 * and the recorded value itself.
 */
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn.OnSpawn
{
	public class BrokenPhalangiteOnSpawnExecutor : IOnSpawnExecutor
	{
		private float minFatigueFactor;

		public BrokenPhalangiteOnSpawnExecutor(float minFatigueFactor)
		{
			this.minFatigueFactor = minFatigueFactor;
		}

		public void ExecuteOnSpawn(ICharacter spawnedCharacter)
		{
			var lastPhalanxFatigue = PlayerLocator.GetPlayer().DefeatedEnemies.LastPhalanxBrokenFatigue;
			// The floor is rounded down: a recorded 7 with factor 0.5 gives 3, from 3.5.
			var minPhalangiteFatigue = Mathf.FloorToInt(lastPhalanxFatigue * minFatigueFactor);
			spawnedCharacter.Stats.Fatigue = RandomLocator.RandomGenerator.RollInterval(minPhalangiteFatigue, lastPhalanxFatigue);
		}
	}
}
