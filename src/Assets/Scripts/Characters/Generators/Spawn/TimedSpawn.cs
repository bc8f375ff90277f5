/*
 * Holds the result of a timed spawner firing: the characters produced and the localization key of
 * the message that goes with them. Both values are set only in the constructor.
 */
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	public class TimedSpawn
	{
		private IEnumerable<ICharacter> spawn;
		private string spawnMessageLocKey;

		public TimedSpawn(IEnumerable<ICharacter> spawn, string spawnMessageLocKey)
		{
			Spawn = spawn;
			SpawnMessageLocKey = spawnMessageLocKey;
		}

		public IEnumerable<ICharacter> Spawn
		{
			get { return spawn; }
			private set { spawn = value; }
		}

		public string SpawnMessageLocKey
		{
			get { return spawnMessageLocKey; }
			private set { spawnMessageLocKey = value; }
		}
	}
}
