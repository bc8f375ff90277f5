/*
 * Scene component that owns the combat prerequisites and starts combats one at a time. Awake packs
 * the serialized scene references into a CombatInvariant and subscribes to the static
 * Combat.Finished event. MakeCombat sets a running flag, starts the combat music and returns a new
 * Combat built from the given context and the shared invariant. The Finished handler clears the
 * flag and stops the music, which lets the next MakeCombat call succeed.
 */
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.PreliminaryLosses;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.Rotation;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Characters.Checks;
using System;
using Vellezo.Dorvevan.Audio;

namespace Vellezo.Dorvevan.Combat
{
	/// <summary>
	/// Factory-like class that does the initial combat bootstrap and returns the instance to handle the combat
	/// This class is for instantiating only one element from the scene
	/// </summary>
	public class CombatMaker : MonoBehaviour
	{
		[SerializeField]
		private CombatUI combatUI;
		[SerializeField]
		private PlayerCharacter player;
		[SerializeField]
		private MainCombatSettings mainSettings;
		[SerializeField]
		private LootProcessor lootProcessor;
		[SerializeField]
		private MultiActionChecker multiActionChecker;
		[SerializeField]
		private FirstThrowPerformerFactory firstThrowPerformerFactory;
		[SerializeField]
		private FirstThrowConsequenceApplierFactory firstThrowConsequenceApplierFactory;
		[SerializeField]
		private RotationsPastApplierFactory rotationsPastApplierFactory;
		[Header("Music")]
		[SerializeField]
		private AudioClip combatMusic;

		private CombatInvariant invariant;

		/// <summary>
		/// This flag is true from a successful MakeCombat call until Combat.Finished is raised.
		/// While it is true, MakeCombat refuses to start another combat.
		/// </summary>
		private bool ongoingCombat;

		public Combat MakeCombat(CombatContext context)
		{

			// A second call before the current combat finishes throws.
			// CombatContextData.LaunchCombat catches this exception and logs it.
			if (ongoingCombat)
            {
				throw new InvalidOperationException("A combat is already running, you can't start another one");
            }

			ongoingCombat = true;

			AudioPlayerLocator.MusicPlayer.Play(combatMusic);

			return new Combat(context, invariant);
		}

		/// <summary>
		/// The invariant is built here, so MakeCombat depends on Awake having already run on this
		/// component.
		/// </summary>
		private void Awake()
        {
			invariant = new CombatInvariant(
				combatUI,
				player,
				mainSettings,
				lootProcessor,
				multiActionChecker,
				firstThrowPerformerFactory,
				firstThrowConsequenceApplierFactory,
				rotationsPastApplierFactory
			);

			ongoingCombat = false;

			// Combat.Finished is a static event, so this handler runs when any Combat raises it,
			// not just one made by this instance.
			Combat.Finished += Combat_Finished;
        }

		private void Combat_Finished(object sender, EventArgs e)
        {
			ongoingCombat = false;

			AudioPlayerLocator.MusicPlayer.Stop(combatMusic);
        }

		private void OnValidate()
        {
		}
	}
}
