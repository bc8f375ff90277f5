/*
 * Serialized settings for one side's spawning. They build a Spawner with a new SpawnBreeder over
 * the weighted entries and with freshly made timed spawners. They also check whether the timed
 * spawns fit alongside the first line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	[Serializable]
	public class SpawnerFactory
	{
		[Tooltip("Quantity to spawn in total. " + 
			"If 0, fighter will be respawned to replace the fallen until the end of the last rotation.")]
		[SerializeField]
		private int quantity;
		[Tooltip("How many will be used in combat at the same time")]
		[SerializeField]
		private int firstLineSize;
		[SerializeField]
		private List<WeightedSpawnedCharacter> spawnedChars;
		[Header("Timed spawners")]
		[SerializeField]
		private List<TimedSpawnerFactory> timedSpawnerFactories;

		public int Quantity
		{
			get { return quantity; }
		}

		public Spawner MakeSpawner()
		{
			// Timed spawners are rebuilt on every call, so each one rolls its round again.
			var spawners = new List<TimedSpawner>();
			foreach (var timedSpawnFactory in timedSpawnerFactories)
			{
				spawners.Add(timedSpawnFactory.MakeTimedSpawner());
			}
			return new Spawner(quantity, firstLineSize, new SpawnBreeder(spawnedChars), spawners);
		}

		/// <summary>
		/// Returns false when there are no timed spawners. With timed spawners, an unlimited
		/// quantity with a nonzero first line is too many. Otherwise the summed timed quantities
		/// must fit within the cap minus the first line. The cap is 2 for allies and 3 otherwise,
		/// so an enemy first line of 2 leaves room for 1.
		/// </summary>
		public bool TooManySpawns(bool isAlly)
		{
			if(timedSpawnerFactories != null && timedSpawnerFactories.Count > 0)
			{
				if(quantity == 0 && firstLineSize != 0)
				{
					return true;
				}
				var maxAllowed = isAlly ? 2 : 3;
				return timedSpawnerFactories.Sum(tsf => tsf.Quantity) > (maxAllowed - firstLineSize);
			}
			return false;
		}
	}
}
