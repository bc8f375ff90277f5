/*
 * Decides a respite attempt by checking the performer's Endurance against a fixed difficulty set
 * in the inspector, through an InCombatChecker that also takes the performer's stats into account.
 * RespiteChance gives the probability without rolling, and RollRespite runs the actual check with
 * the action's random generator on the same inputs.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "RespiteActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/Respite")]
    public class RespiteActionHelper : ActionHelper
    {
		#region Public API
		public float RespiteChance(ICharacter performer)
		{
			return inCombatChecker.CheckProbability(
				performer.Attributes.Endurance, 
				respiteDifficulty, 
				performer.Stats);
		}

		public bool RollRespite(ICharacter performer)
		{
			return inCombatChecker.Check(
				performer.Attributes.Endurance, 
				respiteDifficulty, 
				performer.Stats,
				GetRandomGenerator());
		}

		protected override void OnValidate()
		{
			base.OnValidate();
		}
		#endregion

		#region Members
		[SerializeField] private int respiteDifficulty;
		[SerializeField] private InCombatChecker inCombatChecker;
		#endregion
	}
}
