/*
 * Asset with the integer fatigue cost of four fighting actions: attack, feint, knockdown and
 * recover. The values are set in the inspector and exposed read-only through IFatigueCostSettings.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Settings
{
    [CreateAssetMenu(fileName = "FatigueCostSettings", menuName = "Dorvevan/Combat/Settings/FatigueCost")]
    public class FatigueCostSettings : ScriptableObject, IFatigueCostSettings
    {
        [SerializeField]
        private int attack;
        [SerializeField]
        private int feint;
        [SerializeField]
        private int knockdown;
        [SerializeField]
        private int recover;

        public int Attack => attack;
        public int Feint => feint;
        public int Knockdown => knockdown;
        public int Recover => recover;
    }
}
