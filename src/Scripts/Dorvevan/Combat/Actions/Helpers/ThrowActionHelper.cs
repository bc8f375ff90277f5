/*
 * Resolves an attack with a thrown weapon, as a ScriptableObject asset whose serialized fields
 * hold the tuning values and the calculators it works with. The public methods split a throw into
 * steps: the hit roller, the on-target check, the body part pick, base damage, covering armor and
 * the bypass roll, final damage, the critical roll and the shield-broken roll. None of them stores
 * per-throw state, so whatever calls them must carry results such as the body part or the base
 * damage from one step to the next. Most checks pit the thrower's ThrowBaseValue against a
 * configured difficulty through inCombatChecker. A separate first-throw group runs scaled
 * on-target, awful, kill-attempt and spotting checks, and CheckDefenderApproach chooses which
 * opponent closes in.
 */
using UnityEngine;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Equipment.Armors.Cover;
using Vellezo.Dorvevan.Equipment.Utils;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Common;
using Vellezo.Dorvevan.Characters.Checks;
using System.Linq;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "ThrowActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/Throw")]
    public class ThrowActionHelper : ActionHelper
    {
        /// <summary>
        /// Turns the base values and stats into the attack and defense scores that MakeHitRoller
        /// compares.
        /// </summary>
        [SerializeField]
        private CombatScoreCalculator scoreCalculator;
        /// <summary>
        /// Runs every skill-vs-difficulty roll here except FirstThrowAwful, and backs the opposed
        /// rollers for shield breaking and defender approach.
        /// </summary>
        [SerializeField]
        private InCombatChecker inCombatChecker;
        [SerializeField]
        private StrengthDamageMultiplier strengthDamageMultiplier;
        [SerializeField]
        private ArmorBypassCalculator armorBypassCalculator;
        /// <summary>
        /// Picks the struck body part; it is told only whether the thrower won the
        /// pickBodyPartDifficulty check.
        /// </summary>
        [SerializeField]
        private RangedTargetSelector bodyPartTargetSelector;

        [Space(10)]

        [SerializeField, Tooltip("A throwing check vs this difficulty will decide if the throw did reach the target")]
        private int onTargetDifficulty;
        [SerializeField, Tooltip("A throwing check vs this difficulty will increase the chance of selecting the most promising body parts damage-wise")]
        private int pickBodyPartDifficulty;
        [SerializeField, Tooltip("A throwing check vs this difficulty will be a critical hit")]
        private int criticalDifficulty;

        [SerializeField, Tooltip("Attacker javelin skill weight to use in the shield broken formula")]
        private int shieldBrokenJavelinCoeff;
        [SerializeField, Tooltip("Defender shield skill weight to use in the shield broken formula")]
        private int shieldBrokenShieldCoeff;
        [SerializeField, Tooltip("Critical damage multiplier")]
        private float criticalMultiplier;
        [SerializeField, Tooltip("Rebalance factor used for the defender chance to win the shield broken check.")]
        private float shieldBrokenDefenderFactor;

        /// <summary>
        /// Rebalance factor given to the defender side of each opposed Quickness roll in
        /// CheckDefenderApproach.
        /// </summary>
        [SerializeField]
        private float defenderApproachQckFactor;

        [Header("First throw")]
        [SerializeField, Tooltip("Default difficulty to keep the first javelin throw on target")]
        private int firstThrowOnTargetDifficultyDefault;
        [SerializeField, Tooltip("The smaller this number, the higher the difference in the chances of success when the performer skill changes")]
        private int firstThrowOnTargetSkillDivisor;
        [SerializeField, Tooltip("For the awful throw, we use a NonCombatChecker. This way, with decent skills an awful throw will become impossible")]
        private NonCombatChecker nonCombatChecker;
        
        [Header("Sounds")]
        [SerializeField]
        private ThrowEffectSet throwSounds;
        #region EXPOSED PROPERTIES

        public ThrowEffectSet ThrowSounds { get { return throwSounds; } }

        #endregion

        #region EXPOSED METHODS

        /// <summary>
        /// The attack side gets a factor of exactly 1, so no reach or weapon multipliers scale a
        /// throw; the defender still gets DefenderCoefficient.
        /// </summary>
        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender)
        {
            float attackBase = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);
            float defenseBase = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

            float score1 = scoreCalculator.CalculateAttackScore(attackBase, attacker.Stats, 1f);
            float score2 = scoreCalculator.CalculateDefenseScore(defenseBase, defender.Stats, DefenderCoefficient(defender));

            return base.MakeHitRoller(score1, score2);
        }

        /// <summary>
        /// Probability form of ThrowOnTarget with the same skill, difficulty and stats, obtained
        /// without rolling.
        /// </summary>
        public float ThrowOnTargetChance(ICharacter attacker)
        {
            float performerBonus = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);
            return inCombatChecker.CheckProbability(performerBonus, onTargetDifficulty, attacker.Stats);
        }

        #region ONTARGET

        public bool ThrowOnTarget(ICharacter attacker)
        {
            float performerBonus = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);
            return inCombatChecker.Check(performerBonus, onTargetDifficulty, attacker.Stats, GetRandomGenerator());
        }

        /// <summary>
        /// The check only sets betterChance; the selector picks a body part whatever its outcome.
        /// </summary>
        public BodyPartType SelectHitBodyPart(ICharacter target, ICharacter attacker)
        {
            IRandom gen = GetRandomGenerator();
            bool betterChance = inCombatChecker.Check(CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills), pickBodyPartDifficulty, attacker.Stats, gen);
                    
            return bodyPartTargetSelector.PickBodyPart(target, betterChance);
        }

        #endregion

        #region DAMAGE
        
        /// <summary>
        /// The weapon's damage is rolled first, then scaled by the attacker's Strength.
        /// </summary>
        public int GetBaseDamage(IWeapon thrownWeapon, ICharacter attacker)
        {
            IRandom gen = GetRandomGenerator();
            int damage = DamageRoller.RollDamage(thrownWeapon, gen);
            return strengthDamageMultiplier.GetDamage(attacker.Attributes.Strength, damage);
        }
        #endregion

        #region ARMOR BYPASS
        /// <summary>
        /// The cover is capped at the MaxArmorCover setting.
        /// </summary>
        public CoveringArmor GetCoveringArmor(ICharacter target, BodyPartType bpTarget)
        {
            return target.CoverCalculator.CalculateCover(bpTarget, mainSettings.ArmorBypassSettings.MaxArmorCover);
        }

        /// <summary>
        /// A successful bypass roll yields an empty ArmorBypassData; a failed one records the
        /// covering armor piece that took the hit, chosen by SelectHitArmor.
        /// </summary>
        public ArmorBypassData AttemptArmorBypass(float realCover, CoveringArmor coveringArmor)
        {
            bool isPenetrated = armorBypassCalculator.ArmorBypassRoll(realCover);
            return isPenetrated ?
                new ArmorBypassData() :
                new ArmorBypassData(coveringArmor.SelectHitArmor());
        }
        #endregion

        #region DAMAGE

        /// <summary>
        /// The body part's own damage multiplier is passed on, so the same base damage differs by
        /// where it lands.
        /// </summary>
        public ArmorReducedDamage FinalDamage(int baseDamage, int damageReduction, BodyPartType bpTarget)
        {
            return base.FinalDamage(baseDamage, damageReduction, bpTarget.DamageMultiplier);
        }

        #endregion

        public float CriticalChance(ICharacter attacker)
        {
            return inCombatChecker.CheckProbability(CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills), criticalDifficulty, attacker.Stats);
        }

        /// <summary>
        /// Rolls against the same probability that CriticalChance reports.
        /// </summary>
        public bool IsCritical(ICharacter attacker)
        {
            return GetRandomGenerator().Roll(CriticalChance(attacker));
        }

        /// <summary>
        /// Floors after scaling: damage 7 with a multiplier of 1.5 gives 10.5, returned as 10.
        /// </summary>
        public int CriticalDamage(int damage)
        {
            return Mathf.FloorToInt(damage * criticalMultiplier);
        }

        public float ShieldBrokenChance(ICharacter attacker, ICharacter defender)
        {
            // With no held shield there is nothing to break, so the chance is 0 and no roller is
            // built.
            if (defender.Inventory.Shield.HeldShield == null)
            {
                return 0;
            }

            var roller = GetShieldBrokenRoller(attacker, defender);
            return roller.Chance;
        }

        public bool IsShieldBroken(ICharacter attacker, ICharacter defender)
        {
            // Same early exit as ShieldBrokenChance, so FirstThrowKillAttempt can call this for
            // shieldless defenders.
            if (defender.Inventory.Shield.HeldShield == null)
            {
                return false;
            }

            var roller = GetShieldBrokenRoller(attacker, defender);
            return roller.Roll();
        }

        public ICharacter CheckDefenderApproach(ICharacter attacker)
        {
            // Check the defender approach, quickest defenders first.
            var defendersSorted = attacker.Fighter.Side.Opponents.OrderByDescending(c => c.Attributes.Quickness);
            // Quickest opponents roll first, and OrderByDescending keeps the Opponents order for
            // ties. The loop returns the first defender who beats the attacker's opposed Quickness
            // roll; if the attacker wins every roll, or there are no opponents, the result is
            // null.
            foreach (ICharacter defender in defendersSorted)
            {
                var roller = new OpposedCheckRoller(attacker, defender,
                    ((ICharacter c) => c.Attributes.Quickness), inCombatChecker);
                roller.SetOpposerRebalanceFactor(defenderApproachQckFactor);
                if (!roller.Roll())
                {
                    return defender;                    
                }
            }

            return null;
        }

        public int GetFatigueCost()
        {
            return mainSettings.FatigueCostSettings.Attack;
        }

        /// <summary>
        /// A random amount between the UnpreparedAfterThrowMin and UnpreparedAfterThrowMax
        /// settings.
        /// </summary>
        public float GetThrowerStanceLoss()
        {
            return GetRandomGenerator().RollInterval(mainSettings.StanceLossSettings.UnpreparedAfterThrowMin, mainSettings.StanceLossSettings.UnpreparedAfterThrowMax);
        }

        /// <summary>
        /// Uses the configured default difficulty.
        /// </summary>
        public bool FirstThrowOnTarget(ICharacter attacker)
        {
            return FirstThrowOnTarget(attacker, firstThrowOnTargetDifficultyDefault);
        }

        /// <summary>
        /// Skill and difficulty are both divided by firstThrowOnTargetSkillDivisor and squared,
        /// then the difficulty is rounded. With divisor 20 a difficulty of 60 becomes 3 squared, 9,
        /// while skills of 40 and 80 become 4 and 16, so skill gaps widen after squaring.
        /// </summary>
        public bool FirstThrowOnTarget(ICharacter attacker, int firstThrowOnTargetDifficulty)
        {
            // normalize the skills and the difficulty
            float skill = Mathf.Pow(CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills) / firstThrowOnTargetSkillDivisor, 2);
            float difficulty = Mathf.Pow(firstThrowOnTargetDifficulty / (float)firstThrowOnTargetSkillDivisor, 2);

            // The probability logged below uses the same arguments as the Check call but is
            // computed apart from that roll.
            Debug.Log("SKILL: " + skill);
            Debug.Log("DIFFICULTY: " + difficulty);
            Debug.Log("PROB: " + inCombatChecker.CheckProbability(skill, Mathf.RoundToInt(difficulty), attacker.Stats));
            return inCombatChecker.Check(skill, Mathf.RoundToInt(difficulty), attacker.Stats, GetRandomGenerator());
        }

        /// <summary>
        /// Uses nonCombatChecker instead of inCombatChecker, with the difficulty supplied by the
        /// caller.
        /// </summary>
        public bool FirstThrowAwful(ICharacter attacker, int difficulty)
        {
            return nonCombatChecker.Check(CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills), difficulty, attacker.Stats, GetRandomGenerator());
        }

        /// <summary>
        /// Outcomes are tried from strongest to weakest and the first success wins. With Shield 40
        /// and a coefficient of 20, the kill check is against 60 and the wound check against
        /// (60+40)/2 = 50 by integer division. Then the shield-broken roll runs, which is false
        /// without a shield, and otherwise the result is Nothing.
        /// </summary>
        public FirstThrowOnTargetOutcome FirstThrowKillAttempt(ICharacter attacker, ICharacter defender, int furtherDifficultyCoefficient)
        {
            float attackerSkill = CombatBaseValueCalculator.ThrowBaseValue(attacker.Skills);
            int strongDefenderDifficulty = defender.Skills.Shield + furtherDifficultyCoefficient;
            if (inCombatChecker.Check(attackerSkill, strongDefenderDifficulty, attacker.Stats, GetRandomGenerator()))
            {
                return FirstThrowOnTargetOutcome.Killed;
            }
            if (inCombatChecker.Check(attackerSkill, (strongDefenderDifficulty + defender.Skills.Shield) / 2, attacker.Stats, GetRandomGenerator()))
            {
                return FirstThrowOnTargetOutcome.Wounded;
            }
            if (IsShieldBroken(attacker, defender))
            {
                return FirstThrowOnTargetOutcome.ShieldBroken;
            }
            
            return FirstThrowOnTargetOutcome.Nothing;
        }

        /// <summary>
        /// Rolls Awareness, not throwing skill, against the spotting difficulty.
        /// </summary>
        public bool FirstThrowHighProfileSpot(ICharacter attacker, int spotDifficulty)
        {
            return inCombatChecker.Check(attacker.Attributes.Awareness, spotDifficulty, attacker.Stats, GetRandomGenerator());
        }
        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Each side is a weighted average. The attacker's is (Javelin*coeff + Strength)/(coeff+1),
        /// so coeff 3, Javelin 60 and Strength 40 give 220/4 = 55. The defender's weighs Shield
        /// against Awareness with shieldBrokenShieldCoeff.
        /// </summary>
        private OpposedCheckRoller GetShieldBrokenRoller(ICharacter attacker, ICharacter defender)
        {
            // Create the conditional attacker and defender score builders for the shield broken check
            System.Func<ICharacter, float> mainAttackerSkillConditionalSelect =
                (ICharacter c) => (c.Skills.Javelin * shieldBrokenJavelinCoeff + c.Attributes.Strength) / (float)(shieldBrokenJavelinCoeff + 1);
            System.Func<ICharacter, float> mainDefenderSkillConditionalSelect =
                (ICharacter c) => (defender.Skills.Shield * shieldBrokenShieldCoeff + defender.Attributes.Awareness) / (float)(shieldBrokenShieldCoeff + 1);

            // Create the roller.
            OpposedCheckRoller roller = new OpposedCheckRoller(attacker, defender,
                mainAttackerSkillConditionalSelect, mainDefenderSkillConditionalSelect, inCombatChecker);
            // The rebalance factor applies to the defender's chance of winning.
            roller.SetOpposerRebalanceFactor(shieldBrokenDefenderFactor);
            return roller;
        }

        #endregion

        /// <summary>
        /// Adds nothing to the base validation.
        /// </summary>
        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
