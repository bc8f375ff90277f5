/*
 * Builds the rolls, costs and stance losses for a spearwall push: a hit roller from attacker and
 * defender scores, an opposed Strength check roller, a fatigue cost and stance-loss amounts read
 * from shared settings. MakeHitRoller turns skills, attributes and inventory into base values,
 * scales the attack side by reach, enclosed, handiness and attack-factor terms, converts both
 * sides to scores through the configured score calculator, and then hands them to the inherited
 * MakeHitRoller.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "PhalanxSpearwallPushActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/Phalanx/SpearwallPush")]
	public class PhalanxSpearwallPushActionHelper : ActionHelper
	{
		#region Public API
		public float StanceLossMultiplier { get { return stanceLossMultiplier; } }
		public ResistableEffectSet Sounds { get { return sounds; } }

		public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender)
		{
			float attackBase = CombatBaseValueCalculator.AttackBaseValue(attacker.Skills, attacker.Inventory);
			float defenseBase = CombatBaseValueCalculator.DefenseBaseValue(
				defender.Fighter, 
				defender.Attributes, 
				defender.Skills, 
				defender.Inventory,
				mainSettings.CharacterLimitsSettings.MaxValue);

			Equipment.Weapons.IWeapon heldWeapon = attacker.Inventory.Weapon.HeldWeapon;
			float reachCoefficient = ReachPenaltyCoefficient(
				heldWeapon.Reach, 
				defender.Inventory.Weapon.HeldWeapon.Reach, 
				defender.Fighter.IsUnderEnclosedExemptPenalty
				);
			float enclosedCoefficient = EnclosedPenaltyCoefficient(attacker.Fighter, heldWeapon);
			// The reach and enclosed penalties multiply, so coefficients of 0.5 and 0.8 give 0.4,
			// and a zero in either one makes the whole attack factor zero.
			float maneuverCoefficient = reachCoefficient * enclosedCoefficient;

			// The attack factor is the maneuver coefficient times the held weapon's handiness
			// times the configured AttackFactor asset's value, while the defense score below uses
			// a fixed factor of 1.
			float attackFactor = maneuverCoefficient * attacker.Inventory.Weapon.HeldWeapon.Handiness * this.attackFactor.GetFactor(attacker, mainSettings);

			float attackScore = scoreCalculator.CalculateAttackScore(attackBase, attacker.Stats, attackFactor);
			float defenseScore = scoreCalculator.CalculateDefenseScore(defenseBase, defender.Stats, 1f);

			return base.MakeHitRoller(attackScore, defenseScore);
		}

		public OpposedCheckRoller MakeOpposedCheckRoller(ICharacter performer, ICharacter opposer)
		{
			// The single-retriever constructor uses the same function for both sides, so performer
			// and opposer are both compared on Strength.
			return new OpposedCheckRoller(performer, opposer, ch => ch.Attributes.Strength, inCombatChecker);
		}

		public int GetFatigueCost()
		{
			return mainSettings.FatigueCostSettings.Attack;
		}

		public float GetStanceLoss()
		{
			// Takes the knockdown minimum and maximum from settings and scales by this asset's
			// multiplier; how the range becomes one value is left to StanceLoss.
			return StanceLoss(
				mainSettings.StanceLossSettings.KnockdownLossMin, 
				mainSettings.StanceLossSettings.KnockdownLossMax, 
				StanceLossMultiplier);
		}

		public float GetResistedStanceLoss()
		{
			// A resisted push scales the normal loss by the settings coefficient, e.g. a loss of
			// 10 with a coefficient of 0.5 gives 5.
			return GetStanceLoss() * mainSettings.StanceLossSettings.KnockdownResistedDefenderCoeff;
		}

		protected override void OnValidate()
		{
			base.OnValidate();
		}
		#endregion

		#region Members
		[SerializeField] private CombatScoreCalculator scoreCalculator;
		[SerializeField] private InCombatChecker inCombatChecker;

		[Space(10f)]
		[SerializeField] private AttackFactor attackFactor;
		[SerializeField] private float stanceLossMultiplier;

		[Header("Sounds")]
		[SerializeField] private ResistableEffectSet sounds;
		#endregion
	}
}
