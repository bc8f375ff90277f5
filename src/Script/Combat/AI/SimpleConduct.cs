/*
 * Tuning asset holding a weight coefficient and two adjustments that modify a caller's action
 * weight in place through a ref parameter.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.AI
{
    [CreateAssetMenu(fileName = "SimpleConduct", menuName = "Dorvevan/Combat/AI/SimpleConduct")]
    public class SimpleConduct : ScriptableObject
    {
        [SerializeField]
        [Tooltip("The Action weight will be multiplied by this coefficient")]
        protected float coefficient;
        [SerializeField]
        [Tooltip("If the enemy stance is below this threshold, the action becomes less desirable")]
        protected float minimumEnemyStance;

        public float Coefficient
        {
            get
            {
                return coefficient;
            }
        }

        public virtual void ApplyMinimumStance(ref float weight, float enemyStance)
        {
            // The positive-threshold check avoids dividing by zero. A stance at half the minimum
            // halves the weight, and stances at or above it leave it unchanged.
            if (enemyStance < minimumEnemyStance && minimumEnemyStance > 0)
            {
                weight *= enemyStance / minimumEnemyStance;
            }
        }

        public void AdjustByDamageMultiplier(ref float weight, float multiplier)
        {
            // The square root damps the multiplier, so a multiplier of 4 only doubles the weight.
            weight *= Mathf.Sqrt(multiplier);
        }
    }
}
