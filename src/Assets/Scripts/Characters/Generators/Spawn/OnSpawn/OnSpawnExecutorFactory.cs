/*
 * Base asset type whose subclasses build on-spawn executors on demand.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn.OnSpawn
{
	public abstract class OnSpawnExecutorFactory : ScriptableObject
	{
		public abstract IOnSpawnExecutor MakeOnSpawnExecutor();
	}
}
