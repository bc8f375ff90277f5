/*
 * Holds inspector-set data for a feint sub-action: a stance-loss multiplier, a check formula and
 * an attack factor. CheckFormula exposes the configured formula's function directly, and
 * GetAttackFactor passes the attacker and the combat settings on to the AttackFactor asset.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Dorvevan.Combat.Actions.Helpers.CheckFormulas;
using Vellezo.Dorvevan.Combat.Settings;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Sub
{
    [CreateAssetMenu(fileName = "FeintSubActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/Sub/Feint")]
    public class FeintSubActionHelper : ScriptableObject, IFeintSubActionHelper
    {
		#region Public API
		public float StanceLossMultiplier { get { return stanceLossMultiplier; } }
		public System.Func<ICharacter, float> CheckFormula { get { return checkFormula.Formula; } }

		public float GetAttackFactor(ICharacter attacker, MainCombatSettings settings)
		{
			return attackFactor.GetFactor(attacker, settings);
		}
		#endregion

		#region Members
		[SerializeField] private float stanceLossMultiplier;
		[SerializeField] private CheckFormula checkFormula;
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
