/*
 * Describes, as an asset, the optional overrides for a spawned character: attribute and skill
 * varieties, equipment varieties, gains on defeat, initial stats, prior damage, spawn and defeat
 * executor factories, and a replacement name. Subclasses implement Spawn; SetCharacterSpawnerData
 * copies only the overrides that are actually set into a CharacterSpawner. Any value it skips
 * keeps whatever the spawner already holds.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Characters.Generators.Spawn.OnDefeat;
using Vellezo.Dorvevan.Characters.Generators.Spawn.OnSpawn;
using Vellezo.Dorvevan.Characters.Generators.Varieties;
using Vellezo.Dorvevan.Characters.Generators.Varieties.Equipment;
using Vellezo.Dorvevan.Characters.Stats;
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	public abstract class AbstractSpawnedCharacter : ScriptableObject
	{
		[SerializeField]
		protected AttributesVariety attributesVariety;
		[SerializeField]
		protected SkillsVariety skillsVariety;
		[SerializeField]
		protected List<ArmorEqVariety> armorGroupVarieties;
		[SerializeField]
		protected WeaponEqVariety weaponGroupVariety;

		/// <summary>
		/// FormerlySerializedAs lets data saved under the field name overridingGainOnDefeat load
		/// into gainOnDefeat.
		/// </summary>
		[Space (10)]
		[SerializeField]
		[Tooltip ("When the spawned character is defeated at the hands of the Player, use this gains instead of their default")]
		[FormerlySerializedAs ("overridingGainOnDefeat")]
		protected PlayerGain gainOnDefeat;

		[Space (10)]
		[SerializeField]
		[Tooltip ("This will override the spawned character's initial stats")]
		protected StatsDataInitializer initialStats;

		[Space (10)]
		[SerializeField]
		[Tooltip ("Damage a character receives as soon as it is spawned")]
		protected PriorDamage priorDamage;

		[Space (10)]
		[SerializeField]
		[Tooltip ("Create onSpawnExecutor that will run when character is spawned")]
		protected OnSpawnExecutorFactory[] onSpawnExecutorFactories;

		[Space (10)]
		[SerializeField]
		[Tooltip ("Create onDefeatExecutors that will run if this character is killed")]
		protected OnDefeatExecutorFactory[] onDefeatExecutorFactories;

		[Space (10)]
		[SerializeField]
		[Tooltip ("Name used to override the default character name")]
		protected string nameOverride;

		public abstract ICharacter Spawn ();
		
		/// <summary>
		/// The list and arrays are assigned by reference, so the spawner works on the asset's own
		/// instances rather than copies.
		/// </summary>
		protected void SetCharacterSpawnerData (CharacterSpawner charSpawner)
		{
			if (attributesVariety != null) {
				charSpawner.AttributesVariety = attributesVariety;
			}

			if (skillsVariety != null) {
				charSpawner.SkillsVariety = skillsVariety;
			}

			if (gainOnDefeat != null) {
				charSpawner.GainOnDefeat = gainOnDefeat;
			}

			// An empty armor list counts as no override, the same as null, so the spawner's own
			// value stays.
			if (armorGroupVarieties != null && armorGroupVarieties.Count > 0) {
				charSpawner.ArmorGroupVarieties = armorGroupVarieties;
			}

			if (weaponGroupVariety != null) {
				charSpawner.WeaponGroupVariety = weaponGroupVariety;
			}

			if (initialStats != null) {
				charSpawner.InitialStats = initialStats;
			}

			if (priorDamage != null) {
				charSpawner.PriorDamage = priorDamage;
			}

			// Empty factory arrays are skipped just like null ones, so assigning an empty array
			// never clears factories the spawner already has.
			if (onSpawnExecutorFactories != null && onSpawnExecutorFactories.Length > 0) {
				charSpawner.OnSpawnExecutorFactories = onSpawnExecutorFactories;
			}
				
			if (onDefeatExecutorFactories != null && onDefeatExecutorFactories.Length > 0) {
				charSpawner.OnDefeatExecutorFactories = onDefeatExecutorFactories;
			}

			// A null, empty or whitespace-only name is not copied; only a name with visible
			// characters replaces the default.
			if (!string.IsNullOrWhiteSpace (nameOverride)) {
				charSpawner.NameOverride = nameOverride;
			}
		}
	}
}
