/*
 * Asset for reach and space tuning: the penalty for a shorter reach, the reach from which a weapon
 * counts as a phalanx, and the enclosed-space penalties with one exempt weapon type. Besides
 * exposing coefficients, it answers three questions for callers. It says whether a weapon type is
 * the exempt one, whether the enclosed penalty applies, and whether a reach counts as phalanx.
 */
using Vellezo.Dorvevan.Characters.Skills;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Settings
{
    [CreateAssetMenu(fileName = "SpatialSettings", menuName = "Dorvevan/Combat/Settings/Spatial")]
    public class SpatialSettings : ScriptableObject, ISpatialSettings
    {
        [SerializeField, Header("Reach"), TooltipAttribute("This coefficient will be applied to the attacker score if his weapon reach is inferior to the defender's"), Range(0, 1)] private float inferiorReachCoefficient;

        [SerializeField, Header("Enclosed space"), TooltipAttribute("Starting from this weapon reach, it's considered a phalanx. Enclosed exempt penalties for both defense and offense no longer apply.")] private int phalanxMinReach;
        /// <summary>
        /// Stored as a float while reach is an int, so a value such as 2.5 places the threshold
        /// between reach 2 and reach 3.
        /// </summary>
        [SerializeField, TooltipAttribute("Above this weapon reach, a penalty will be applied in enclosed space")] private float enclosedSpaceMaxReach;
        [SerializeField, Range(0, 1)] private float enclosedSpaceAttackCoefficient;
        [SerializeField, TooltipAttribute("If fighting shieldless within enclosed space, this coefficient will be applied to the defender's score"), Range(0, 1)] private float enclosedSpaceDefenseCoefficient;

        /// <summary>
        /// Only one weapon type can be exempt, and IsEnclosedExemptWeapon tests it by exact
        /// equality.
        /// </summary>
        [SerializeField, Header("Enclosed exempt weapons"), TooltipAttribute("Weapons of this type won't be subject to the enclosed penalty")] private WeaponSkillType enclosedExemptWeapon;
        [SerializeField, TooltipAttribute("When the fighter is hit since his last action, an enclosed exempt weapon attack is multiplied by this penalty value"), Range(0, 1)] private float enclosedExemptWeaponPenalty;
        [SerializeField, TooltipAttribute("When the fighter is hit since his last action and is wielding an enclosed exempt weapon, his Recover base value is multiplied by this penalty value"), Range(0, 1)] private float enclosedExemptRecoverPenalty;

        public float InferiorReachCoefficient => inferiorReachCoefficient;
        public int PhalanxMinReach => phalanxMinReach;
        public float EnclosedSpaceMaxReach => enclosedSpaceMaxReach;
        public float EnclosedSpaceAttackCoefficient => enclosedSpaceAttackCoefficient;
        public float EnclosedSpaceDefenseCoefficient => enclosedSpaceDefenseCoefficient;
        public float EnclosedExemptWeaponPenalty => enclosedExemptWeaponPenalty;
        public float EnclosedExemptRecoverPenalty => enclosedExemptRecoverPenalty;

        public bool IsEnclosedExemptWeapon(WeaponSkillType weaponType)
        {
            return enclosedExemptWeapon == weaponType;
        }

        public bool IsEnclosedPenaltyAppliable(bool isEnclosed, WeaponSkillType weaponType, int reach)
        {
            // The penalty applies only when all three hold: the space is enclosed, the weapon is
            // not the exempt type, and reach is strictly above EnclosedSpaceMaxReach. With max
            // 2.5, reach 3 is penalized and reach 2 is not.
            return isEnclosed && !IsEnclosedExemptWeapon(weaponType) && reach > EnclosedSpaceMaxReach;
        }

        public bool IsPhalanxWeapon(int reach)
        {
            // The bound is inclusive: with phalanxMinReach 4, reach 4 already counts as phalanx
            // while reach 3 does not.
            return reach >= phalanxMinReach;
        }

        private void OnValidate()
        {
        }
    }
}
