/*
 * Groups the scene-side collaborators a combat needs: the UI, the player, the main settings, the
 * loot processor, the multi-action checker and three factories for first throws and passed
 * rotations. CombatMaker.Awake builds one instance from its serialized fields and passes that same
 * instance to every Combat it creates. As a result, all combats started by one maker read the same
 * references. The values are set once in the constructor, and the private setters keep outside
 * code from swapping any of them afterwards.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Combat.PreliminaryLosses;
using Vellezo.Dorvevan.Combat.Rotation;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.Looting;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat
{
    /// <summary>
    /// Class holding all the references to combat objects that are created in the scene
    /// </summary>
    public class CombatInvariant
	{
		private CombatUI combatUI;
		private IPlayer player;
		private IMainCombatSettings mainSettings;
		private ILootProcessor lootProcessor;
		private IMultiActionChecker multiActionChecker;
		private FirstThrowPerformerFactory firstThrowPerformerFactory;
		private FirstThrowConsequenceApplierFactory firstThrowConsequenceApplierFactory;
		private RotationsPastApplierFactory rotationsPastApplierFactory;

		/// <summary>
		/// The arguments are stored exactly as given, with no null checks, so a reference left
		/// unassigned in CombatMaker's inspector shows up here as null. The parameter order must
		/// match the call in CombatMaker.Awake, because several neighbouring parameters are
		/// factories of distinct types that only the compiler keeps apart.
		/// </summary>
		public CombatInvariant(
			CombatUI combatUI,
			IPlayer player,
			IMainCombatSettings mainSettings,
			ILootProcessor lootProcessor,
			IMultiActionChecker multiActionChecker,
			FirstThrowPerformerFactory firstThrowPerformerFactory,
			FirstThrowConsequenceApplierFactory firstThrowConsequenceApplierFactory,
			RotationsPastApplierFactory rotationsPastApplierFactory
			)
		{
			// The constructor assigns through the properties rather than the backing fields. The
			// result is the same, because every setter only copies the value into its field.
			CombatUI = combatUI;
			Player = player;
			MainSettings = mainSettings;
			LootProcessor = lootProcessor;
			MultiActionChecker = multiActionChecker;
			FirstThrowPerformerFactory = firstThrowPerformerFactory;
			FirstThrowConsequenceApplierFactory = firstThrowConsequenceApplierFactory;
			RotationsPastApplierFactory = rotationsPastApplierFactory;
		}

		public CombatUI CombatUI
        {
            get
            {
				return combatUI;
            }
            // The setter is private, so in the shown code only the constructor writes this value.
            // Every other class sees a read-only reference.
            private set
            {
				combatUI = value;
            }
        }

		public IPlayer Player
		{
			get
			{
				return player;
			}
			private set
			{
				player = value;
			}
		}

		public IMainCombatSettings MainSettings
		{
			get
			{
				return mainSettings;
			}
			private set
			{
				mainSettings = value;
			}
		}

		public ILootProcessor LootProcessor
		{
			get
			{
				return lootProcessor;
			}
			private set
			{
				lootProcessor = value;
			}
		}

		public IMultiActionChecker MultiActionChecker
		{
			get
			{
				return multiActionChecker;
			}
			private set
			{
				multiActionChecker = value;
			}
		}

		public FirstThrowPerformerFactory FirstThrowPerformerFactory
		{
			get
			{
				return firstThrowPerformerFactory;
			}
			private set
			{
				firstThrowPerformerFactory = value;
			}
		}

		public RotationsPastApplierFactory RotationsPastApplierFactory
        {
            get
            {
				return rotationsPastApplierFactory;
            }
            private set
            {
				rotationsPastApplierFactory = value;
            }
        }

		public FirstThrowConsequenceApplierFactory FirstThrowConsequenceApplierFactory
		{
			get
			{
				return firstThrowConsequenceApplierFactory;
			}
			private set
			{
				firstThrowConsequenceApplierFactory = value;
			}
		}
	}
}
