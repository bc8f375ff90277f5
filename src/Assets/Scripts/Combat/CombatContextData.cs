/*
 * Editor-made asset that describes one combat: the environment for each side, spawner factories
 * for enemies and allies, a rotation limit and its closing message, a loot maker, a timed-end
 * factory, the end narration, the combat type and the opening javelin throws. Other code reads
 * these values through read-only properties. LaunchCombat wraps the asset in a new CombatContext
 * and starts that context against the scene's CombatMaker.
 */
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using Vellezo.Dorvevan.Combat.Environment;
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Combat.PreliminaryLosses;
using Vellezo.Dorvevan.Combat.Timers;
using Vellezo.Dorvevan.Dialogue;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat
{
	/// <summary>
	/// Data structure meant to be created from the editor and then used by the combat code
	/// </summary>
	[CreateAssetMenu(fileName = "CombatContext", menuName = "Dorvevan/Combat/Context")]
	public class CombatContextData : ScriptableObject
	{
		[SerializeField]
		private EnvironmentConditions environmentPlayer;
		[SerializeField]
		private EnvironmentConditions environmentEnemy;
		[SerializeField]
		private SpawnerFactory enemySpawnerFactory;
		[SerializeField]
		private SpawnerFactory allySpawnerFactory;
		[SerializeField]
		[Tooltip("How many rotations this combat will last. 0 if it has no time limit")]
		private int rotations;
		[SerializeField]
		[Tooltip("This message will be displayed on the end of the last rotation (providing the combat uses rotations)")]
		private string lastRotationMessage;
		[SerializeField]
		[Tooltip("Will generate the handler for the loot given when the combat is over")]
		private LootMaker combatEndLootMaker;
		[SerializeField]
		private TimedEndCombatFactory timedEndFactory;
		[SerializeField]
		private Narration combatEndNarration;
		[SerializeField]
		private CombatType combatType;
		[SerializeField]
		[Tooltip("First javelin throw, before the real combat begins")]
		private FirstJavelinThrow firstThrow;
		[SerializeField]
		[Tooltip("Whether the second throw can be used at the start of this combat")]
		private bool canSecondThrow;

		public EnvironmentConditions EnvironmentPlayer => environmentPlayer;
		public EnvironmentConditions EnvironmentEnemy => environmentEnemy;
		public SpawnerFactory EnemySpawnerFactory => enemySpawnerFactory;
		public SpawnerFactory AllySpawnerFactory => allySpawnerFactory;
		public int Rotations => rotations;
		public LootMaker CombatEndLootMaker => combatEndLootMaker;
		public CombatType CombatType => combatType;
		public Narration CombatEndNarration => combatEndNarration;
		public FirstJavelinThrow FirstThrow => firstThrow;
		public bool CanSecondThrow => canSecondThrow;
		public string LastRotationMessage => lastRotationMessage;
		/// <summary>
		/// Never returns null. When no factory is assigned in the inspector, each read builds a
		/// fresh NullTimedEndCombatFactory, so callers can use the result without checking it
		/// first.
		/// </summary>
		public Timers.ITimedEndCombatFactory TimedEndFactory
        {
			get
            {
				if (timedEndFactory == default)
					return new NullTimedEndCombatFactory();
				else
					return timedEndFactory;
            }
        }

		/// <summary>
		/// Start of the combat, external hook for the code launching combats
		/// </summary>
		/// <param name="combatMaker"></param>
		public void LaunchCombat(CombatMaker combatMaker)
		{
			// Each launch builds its own context and its own LuaPreliminaryDamageReader, so two
			// launches from the same asset share no runtime state through it.
			CombatContext context = new CombatContext(this, new LuaPreliminaryDamageReader());

			try
			{
				context.CombatStart(combatMaker);
			}
			catch(InvalidOperationException e)
            {
				// Only InvalidOperationException is caught and logged. CombatMaker.MakeCombat
				// throws that type while a combat is already running. Any other exception type
				// still reaches the caller of LaunchCombat.
				Debug.LogError(e.Message);
            }
		}

		private void OnValidate()
        {
		}
	}
}
