/*
 * Holds inspector-set data for a knockdown sub-action: the victim's stance-loss multiplier, the
 * factor applied to the defender in the opposed check, and an attack factor asset. GetAttackFactor
 * forwards the attacker and the combat settings to that asset.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Sub
{
    [CreateAssetMenu(fileName = "KnockdownSubActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/Sub/Knockdown")]
    public class KnockdownSubActionHelper : ScriptableObject, IKnockdownSubActionHelper
    {
		#region Public API
		public float VictimStanceLossMultiplier { get { return victimStanceLossMultiplier; } }
		/// <summary>
		/// For example, a factor of 1.5 makes a defender Strength of 10 count as 15 in the opposed
		/// check.
		/// </summary>
		public float DefenderOpposedCheckFactor { get { return defenderOpposedCheckFactor; } }

		public float GetAttackFactor(ICharacter attacker, MainCombatSettings settings)
		{
			return attackFactor.GetFactor(attacker, settings);
		}
		#endregion

		#region Members
		[SerializeField] private float victimStanceLossMultiplier;

		[Tooltip("In the opposed check, the defender strength value will be multiplied by this factor")]
		[SerializeField] private float defenderOpposedCheckFactor;

		[SerializeField] private AttackFactor attackFactor;
		#endregion

		#region Private API
		/// <summary>
		/// Unity calls OnValidate in the editor, and this override does nothing.
		/// </summary>
		private void OnValidate()
		{
		}
		#endregion
	}
}
