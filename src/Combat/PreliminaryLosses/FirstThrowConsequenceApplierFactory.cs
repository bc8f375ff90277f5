/*
 * Asset that makes a first throw consequence applier with the fatigue value that matches the
 * combat type.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.PreliminaryLosses
{
    [CreateAssetMenu(fileName = "FirstThrowConsequenceApplierFactory", menuName = "Dorvevan/Combat/FirstThrowConsequenceApplierFactory")]
    public class FirstThrowConsequenceApplierFactory : ScriptableObject
    {
        [SerializeField, Tooltip("Fatigue added to each enemy for every effective first throw")]
        private int enemyFatigue;

        [SerializeField, Tooltip("Fatigue added to each phalanx enemy for every effective first throw")]
        private int phalanxFatigue;

        /// <summary>
        /// VsPhalanx takes phalanxFatigue and any other type takes enemyFatigue. Each call returns
        /// a fresh applier with zero registered effects; for example, phalanxFatigue 3 with two
        /// registered effects adds 6 fatigue to each enemy.
        /// </summary>
        public IFirstThrowConsequenceApplier MakeFirstThrowApplier(CombatType combatType)
        {
            switch (combatType)
            {
                case CombatType.VsPhalanx: return new FirstThrowConsequenceApplier(phalanxFatigue);
                default: return new FirstThrowConsequenceApplier(enemyFatigue);
            }
        }
    }
}
