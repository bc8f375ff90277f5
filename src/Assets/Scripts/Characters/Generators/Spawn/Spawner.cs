/*
 * Runs one side's regular and timed spawning during combat. Spawn fills the first line with
 * firstLineSize characters, and SpawnReplacement breeds one more. TimedSpawnersForThisRound fires
 * the timed spawners whose round matches. Regular spawns go through one SpawnBreeder, whose
 * counter CanSpawnMore checks against quantity.
 */
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	public class Spawner
	{
		private int quantity;
		private int firstLineSize;
		private SpawnBreeder spawnBreeder;
		private ICollection<TimedSpawner> timedSpawners;

		public Spawner(int quantity, int firstLineSize, SpawnBreeder spawnBreeder, ICollection<TimedSpawner> timedSpawners)
		{
			this.quantity = quantity;
			this.firstLineSize = firstLineSize;
			this.spawnBreeder = spawnBreeder;
			this.timedSpawners = timedSpawners;
		}

		public bool CanSpawnMore
		{
			// A quantity of 0 means no total cap, and a firstLineSize of 0 always gives false.
			// With quantity 5, five breeds make this false.
			get { return (quantity == 0 || spawnBreeder.SpawnedCounter < quantity) && firstLineSize > 0; }
		}

		public ICollection<ICharacter> Spawn()
		{
			var spawn = new List<ICharacter>();
			for (int i = 0; i < firstLineSize; ++i)
			{
				spawn.Add(SingleSpawn());
			}
			return spawn;
		}

		public IEnumerable<TimedSpawn> TimedSpawnersForThisRound(int currentRound)
		{
			if(timedSpawners.Count == 0){
				return Enumerable.Empty<TimedSpawn>();
			}
			var timedSpawn = new List<TimedSpawn>();
			// Each timed spawner breeds from its own SpawnBreeder, so timed spawns do not advance
			// the counter that CanSpawnMore reads.
			foreach (var timedSpawner in timedSpawners.Where(ts => ts.CanSpawn(currentRound)))
			{
				timedSpawn.Add(timedSpawner.Spawn());
			}
			return timedSpawn;
		}

		public ICharacter SpawnReplacement()
		{
			return SingleSpawn();
		}

		private ICharacter SingleSpawn() 
		{
			return spawnBreeder.BreedSpawn();
		}
	}
}
