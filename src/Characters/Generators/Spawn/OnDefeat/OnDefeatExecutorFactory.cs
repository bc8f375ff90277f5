/*
 * An abstract asset base whose concrete subclasses decide which on-defeat executor each request
 * produces.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn.OnDefeat {
	/// <summary>
	/// Creates IOnDefeatExecutors.
	/// </summary>
	public abstract class OnDefeatExecutorFactory : ScriptableObject {
		public abstract IOnDefeatExecutor MakeOnDefeatExecutor ();
	}
}
