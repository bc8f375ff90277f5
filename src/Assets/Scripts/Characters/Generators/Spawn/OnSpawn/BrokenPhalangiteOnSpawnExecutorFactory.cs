/*
 * Editor-created asset that holds the minimum-fatigue factor. Each call builds a new
 * BrokenPhalangiteOnSpawnExecutor carrying the factor's value at that moment.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn.OnSpawn
{
	[CreateAssetMenu(fileName = "BrokenPhalangiteOnSpawnExecutorFactory", 
	                  menuName = "Dorvevan/Character/OnSpawnExecutor/BrokenPhalangiteFactory")]
	public class BrokenPhalangiteOnSpawnExecutorFactory : OnSpawnExecutorFactory
	{
		[SerializeField]
		[Range(0f, 2f)]
		[Tooltip("The Fatigue of the phalanx is transferred to the phalagite. " 
		         + "The minimum amount is the Fatigue itself multiplied by this factor")]
		private float minFatigueFactor;

		public override IOnSpawnExecutor MakeOnSpawnExecutor()
		{
			return new BrokenPhalangiteOnSpawnExecutor(minFatigueFactor);
		}

		private void OnValidate()
		{
			
		}
	}
}
