/*
 * Editor asset that spawns from another SpawnedCharacter's template. The base asset's spawn data
 * is applied first, then this asset's own data on the same spawner.
 */
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	[CreateAssetMenu(fileName = "CharSpawned", menuName = "Dorvevan/Character/Randomizer/SpawnedVariant")]
	public class VariantSpawnedCharacter : AbstractSpawnedCharacter
	{
		[Header("Template")]
		[Tooltip("Spawned character used as template for this variant")]
		[SerializeField]
		private SpawnedCharacter baseSpawnedCharacter;

		public override ICharacter Spawn()
		{
			var spawner = baseSpawnedCharacter.MakeCharacterSpawner();
			// Runs after the base asset's data has been set, so this variant's settings are
			// applied last.
			SetCharacterSpawnerData(spawner);
			return spawner.Spawn();
		}
		
		private void OnValidate()
		{
			
		}
	}
}
