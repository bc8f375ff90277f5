/*
 * Editor asset wrapping a Character template. Each spawn builds a fresh CharacterSpawner from that
 * template, lets the base class apply this asset's spawn data, and returns the spawned character.
 */
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	[CreateAssetMenu(fileName = "CharSpawned", menuName = "Dorvevan/Character/Randomizer/Spawned")]
	public class SpawnedCharacter : AbstractSpawnedCharacter
	{
		[Header("Template")]
		[SerializeField]
		[Tooltip("Character template to spawn")]
		private Character character;
		
		public override ICharacter Spawn()
		{
			return MakeCharacterSpawner().Spawn();
		}

		/// <summary>
		/// VariantSpawnedCharacter also calls this to start from this template and data before
		/// applying its own.
		/// </summary>
		public CharacterSpawner MakeCharacterSpawner()
		{
			var spawner = new CharacterSpawner(character);
			SetCharacterSpawnerData(spawner);
			return spawner;
		}

		private void OnValidate()
		{
			
		}
	}
}
