/*
 * Serialized settings for one timed spawn. They produce a TimedSpawner whose round is rolled from
 * roundMin..roundMax with the shared random generator, and which has its own SpawnBreeder.
 */
using System;
using System.Collections.Generic;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	[Serializable]
	public class TimedSpawnerFactory
	{
		[SerializeField]
		[Tooltip("Min round of spawning")]
		private int roundMin;
		[SerializeField]
		[Tooltip("Min round of spawning")]
		private int roundMax;
		/// <summary>
		/// Limited to 0..2 in the inspector. SpawnerFactory.TooManySpawns sums this value across
		/// timed spawners.
		/// </summary>
		[SerializeField]
		[Tooltip("Quantity of spawns")]
		[Range(0, 2)]
		private int quantity;
		[SerializeField]
		[Tooltip("Alert message to display when spawning")]
		private string alertMessage;
		[SerializeField]
		[Tooltip("Character that can be spawner")]
		private List<WeightedSpawnedCharacter> spawnedChars;

		public int Quantity
		{
			get { return quantity; }
		}

		public TimedSpawner MakeTimedSpawner()
		{
			// Rolled once per MakeTimedSpawner call, so each spawner built gets its own round.
			var round = RandomLocator.RandomGenerator.RollInterval(roundMin, roundMax);
			return new TimedSpawner(round, quantity, alertMessage, new SpawnBreeder(spawnedChars));
		}
	}
}
