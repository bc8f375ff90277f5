/*
 * Runs one action on a spawned character passed to it.
 */
namespace Vellezo.Dorvevan.Characters.Generators.Spawn.OnSpawn
{
	public interface IOnSpawnExecutor
	{
		void ExecuteOnSpawn(ICharacter spawnedCharacter);
	}
}
