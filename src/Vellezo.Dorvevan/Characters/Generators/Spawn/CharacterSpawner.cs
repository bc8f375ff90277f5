/*
 * Builds a character by cloning a template and then applying whichever optional overrides have
 * been set on it. These include random attribute and skill synthesis, defeat gains, on-defeat
 * executors, mood and virtue, on-spawn executors, prior damage and equipment. Spawn applies them
 * in a fixed order and checks each one for null, so an unset override leaves the clone's template
 * values in place.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Characters.Generators.Spawn.OnDefeat;
using Vellezo.Dorvevan.Characters.Generators.Spawn.OnSpawn;
using Vellezo.Dorvevan.Characters.Generators.Varieties;
using Vellezo.Dorvevan.Characters.Generators.Varieties.Equipment;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
	/// <summary>
	/// Every property is a plain field accessor. AbstractSpawnedCharacter.SetCharacterSpawnerData
	/// fills them before Spawn is called.
	/// </summary>
	public class CharacterSpawner
	{
		private Character templateCharToSpawn;
		private AttributesVariety attributesVariety;
		private SkillsVariety skillsVariety;
		private List<ArmorEqVariety> armorGroupVarieties;
		private WeaponEqVariety weaponGroupVariety;

		private IPriorDamage priorDamage;

		private PlayerGain gainOnDefeat;
		private ICollection<OnSpawnExecutorFactory> onSpawnExecutorFactories;
		private ICollection<OnDefeatExecutorFactory> onDefeatExecutorFactories;

		private StatsDataInitializer initialStats;

		private string nameOverride;


		public CharacterSpawner (Character templateCharToSpawn)
		{
			this.templateCharToSpawn = templateCharToSpawn;
		}

		public AttributesVariety AttributesVariety {
			get {
				return attributesVariety;
			}
			set {
				attributesVariety = value;
			}
		}

		public List<ArmorEqVariety> ArmorGroupVarieties {
			get {
				return armorGroupVarieties;
			}
			set {
				armorGroupVarieties = value;
			}
		}

		public WeaponEqVariety WeaponGroupVariety {
			get {
				return weaponGroupVariety;
			}
			set {
				weaponGroupVariety = value;
			}
		}
			
		public PlayerGain GainOnDefeat {
			get {
				return gainOnDefeat;
			}
			set {
				gainOnDefeat = value;
			}
		}

		public StatsDataInitializer InitialStats {
			get {
				return initialStats;
			}
			set {
				initialStats = value;
			}
		}

		public SkillsVariety SkillsVariety {
			get {
				return skillsVariety;
			}
			set {
				skillsVariety = value;
			}
		}

		public IPriorDamage PriorDamage {
			get {
				return priorDamage;
			}
			set {
				priorDamage = value;
			}
		}

		public ICollection<OnSpawnExecutorFactory> OnSpawnExecutorFactories {
			get {
				return onSpawnExecutorFactories;
			}
			set {
				onSpawnExecutorFactories = value;
			}
		}

		public ICollection<OnDefeatExecutorFactory> OnDefeatExecutorFactories {
			get {
				return onDefeatExecutorFactories;
			}
			set {
				onDefeatExecutorFactories = value;
			}
		}

		public string NameOverride {
			get {
				return nameOverride;
			}
			set {
				nameOverride = value;
			}
		}

		public ICharacter Spawn ()
		{
			// Each call clones the template, so repeated Spawn calls produce independent
			// characters from the same overrides.
			Character spawnedCharacter = GameObject.Instantiate (templateCharToSpawn);

			if (!string.IsNullOrWhiteSpace (nameOverride)) {
				spawnedCharacter.OverrideCharName (nameOverride);
			}

			// The synthesizer is seeded with the clone's current attributes along with the
			// variety, and the result is written back through InitAttributes. Skills below follow
			// the same pattern.
			if (attributesVariety != null) {
				var generator = new RandomAttributesSynthesizer (spawnedCharacter.Attributes, attributesVariety);
				spawnedCharacter.InitAttributes (generator);
			}

			if (skillsVariety != null) {
				var generator = new RandomSkillsSynthesizer (spawnedCharacter.Skills, skillsVariety);
				spawnedCharacter.InitSkills (generator);
			}

			if (gainOnDefeat != null) {
				spawnedCharacter.DefeatByPlayerProcessor.OverrideGains (gainOnDefeat);
			}				

			// Each factory makes a fresh executor for this character. These executors are stored
			// on the character rather than run now.
			if (onDefeatExecutorFactories != null && onDefeatExecutorFactories.Count > 0) {
				foreach (var onDefExecFactory in onDefeatExecutorFactories) {
					spawnedCharacter.AddOnDefeatExecutor (onDefExecFactory.MakeOnDefeatExecutor ());
				}
			}

			// Only Mood and Virtue are copied from initialStats; every other stat keeps its
			// template value.
			if (initialStats != null) {
				spawnedCharacter.Stats.Mood = initialStats.Mood;
				spawnedCharacter.Stats.Virtue = initialStats.Virtue;
			}

			// On-spawn executors run once and are not kept. At this point they see the name,
			// attributes, skills, gains and mood and virtue already applied, but not prior damage
			// or the inventory.
			if (onSpawnExecutorFactories != null) {
				foreach (var onSpawnExecutorFactory in onSpawnExecutorFactories) {
					var onSpawnExecutor = onSpawnExecutorFactory.MakeOnSpawnExecutor ();
					onSpawnExecutor.ExecuteOnSpawn (spawnedCharacter);
				}
			}

			// One generator is shared by the three damage steps, applied in the order health,
			// stance, fatigue.
			if (priorDamage != null) {
				IRandom random = RandomLocator.RandomGenerator;
				priorDamage.ApplyHealthDamage (spawnedCharacter.Stats, random);
				priorDamage.ApplyStanceLoss (spawnedCharacter.Stats, random);
				priorDamage.ApplyFatigue (spawnedCharacter.Stats, random);
			}

			// Both helpers return null when nothing overrides, so InitInventory receives null
			// rather than an empty list or a weapon.
			var overrideArmors = GetOverrideArmors ();
			var overrideWeapon = GetOverrideWeapon ();
			spawnedCharacter.InitInventory (overrideWeapon, overrideArmors);

			return spawnedCharacter;
		}

		/// <summary>
		/// Varieties whose OverrideEqSlot returns null are dropped. Example: two varieties that
		/// both return null, or an empty list, make this method return null rather than an empty
		/// list.
		/// </summary>
		private List<Armor> GetOverrideArmors ()
		{
			if (armorGroupVarieties != null) {
				List<Armor> overrideArmors = new List<Armor> ();
				foreach (var armorEqVariety in armorGroupVarieties) {
					var overrideArmor = armorEqVariety.OverrideEqSlot ();
					if (overrideArmor != null) {
						overrideArmors.Add (overrideArmor);
					}
				}

				if (overrideArmors.Count > 0) {
					return overrideArmors;
				}
			}
			return null;
		}

		/// <summary>
		/// The variety itself may return null, and that null is passed on unchanged.
		/// </summary>
		private Weapon GetOverrideWeapon ()
		{
			if (weaponGroupVariety != null) {
				return weaponGroupVariety.OverrideEqSlot ();
			}
			return null;
		}
	}
}
