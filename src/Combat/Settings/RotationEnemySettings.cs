/*
 * Rolls how much health and fatigue an enemy has already lost when the player meets it after
 * earlier rotations. Both rolls share one routine. Rotation 0 or below yields no loss. Otherwise
 * the no-loss chance is divided by the square root of the rotation and the top of the loss range
 * is multiplied by it, so later rotations make loss both likelier and larger. The health cap
 * fraction and the phalanx recovery value are only stored here.
 */
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Settings
{
    [CreateAssetMenu(fileName = "RotationEnemySettings", menuName = "Dorvevan/Combat/Settings/RotationEnemy")]
    public class RotationEnemySettings : ScriptableObject, IRotationEnemySettings
    {
        [SerializeField, Header("Health") , Range(0, 1), TooltipAttribute("Chance that an enemy you meet has lost no health after the first rotation")] private float noHealthDamageChance;
        [SerializeField, TooltipAttribute("Min quantity of health already lost by enemies you'll face after the first rotation")] private int minHealthDamage;
        [SerializeField, TooltipAttribute("Max quantity of health already lost by enemies you'll face after the first rotation")] private int maxHealthDamage;
        [SerializeField, TooltipAttribute("An enemy won't have lost more than this portion of his own health when you face him after the first rotation")] private float maxHealthLossPercentage;

        [SerializeField, Space(10), Header("Fatigue"), Range(0, 1), TooltipAttribute("Chance that an enemy you meet has accumulated no fatigue after the first rotation")] private float noFatigueChance;
        [SerializeField, TooltipAttribute("Min quantity of fatigue suffered by enemies you'll face after the first rotation")] private int minFatigue;
        [SerializeField, TooltipAttribute("Max quantity of fatigue suffered by enemies you'll face after the first rotation")] private int maxFatigue;
        [SerializeField, TooltipAttribute("Endurance percentage of fatigue recovered by a phalanx at the end of a rotation. If the player fell back, more rotations will pass for the phalanx and it will likely recover more.")] private float phalanxFatigueRecovered;

        public float MaxHealthLossPercentage => maxHealthLossPercentage;

        public int MinHealthDamage => minHealthDamage;
        public int MaxHealthDamage => maxHealthDamage;

        public int MinFatigue => minFatigue;
        public int MaxFatigue => maxFatigue;

        public float PhalanxFatigueRecovered => phalanxFatigueRecovered;

        public int GetHealthLoss(int rotation, IRandom random)
        {
            return GetLoss(rotation, noHealthDamageChance, minHealthDamage, maxHealthDamage, random);
        }

        public int GetFatigue(int rotation, IRandom random)
        {
            return GetLoss(rotation, noFatigueChance, minFatigue, maxFatigue, random);
        }

        private int GetLoss(int rotation, float noLossChance, int minLoss, int maxLoss, IRandom random)
        {
            float rotationMultiplier = RotationMultiplier(rotation);
            // Example: noLossChance 0.5 at rotation 4 gives multiplier 2, so the no-loss roll uses
            // 0.25. Because the rotation test comes first, the roll is skipped when rotation is
            // below 1.
            if (rotation < 1 || random.Roll(noLossChance / rotationMultiplier))
            {
                return 0;
            }
            // Only the maximum scales: minLoss 2 and maxLoss 6 at rotation 4 give an interval of 2
            // to 12, floored to an int, while rotation 1 keeps exactly 2 to 6.
            return Mathf.FloorToInt(random.RollInterval((float)minLoss, maxLoss * rotationMultiplier));
        }

        private float RotationMultiplier(int rotation)
        {
            return Mathf.Sqrt(rotation);
        }

        private void OnValidate()
        {
        }
    }
}
