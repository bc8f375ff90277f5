/*
 * Serialized entry pairing a spawnable character asset with a draw weight and a spawn index.
 * SpawnBreeder reads these entries to choose a template.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	[Serializable]
    public class WeightedSpawnedCharacter
    {
		[SerializeField]
		[Tooltip("When spawning the character number n during a combat, " +
				"the WeightedSpawnedCharacter with index n will be used. " +
				"If no character has index n, a random WeightedSpawnedCharacter " +
				"will be chosen among those with index 0, which means \"no index\"")]
		private int index;
        [SerializeField]
		private AbstractSpawnedCharacter spawnedCharacter;
		/// <summary>
		/// Defaults to 1, so untouched entries at the same index are drawn with equal weight.
		/// </summary>
		[SerializeField]
		private float weight = 1;

		public float Weight
		{
			get { return weight; }
		}

		public AbstractSpawnedCharacter SpawnedCharacter
		{
			get { return spawnedCharacter; }
		}

		public int Index
		{
			get { return index; }
		}
    }
}
