/*
 * Spawner bound to one round. CanSpawn matches that exact round, and Spawn breeds quantity
 * characters through its own SpawnBreeder and pairs them with the alert message.
 */
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	public class TimedSpawner
	{
		private int round;
		private int quantity;
		private string alertMessage;
		private SpawnBreeder spawnBreeder;

		public TimedSpawner(int round, int quantity, string alertMessage, SpawnBreeder spawnBreeder)
		{
			this.round = round;
			this.quantity = quantity;
			this.alertMessage = alertMessage;
			this.spawnBreeder = spawnBreeder;
		}

		public bool CanSpawn(int currentRound)
		{
			// Uses exact equality, so a round number never passed in is never matched later.
			return round == currentRound;
		}

		public TimedSpawn Spawn()
		{
			ICollection<ICharacter> spawned = new List<ICharacter>();
			for (int i = 0; i < quantity; i++)
			{
				spawned.Add(spawnBreeder.BreedSpawn());
			}
			return new TimedSpawn(spawned, alertMessage);
		}
	}

}
