/*
 * A ScriptableObject asset holding the inspector-set moneyHoarder value, exposed read-only.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Achievements
{
    public class InventoryAchievementSettings : ScriptableObject
    {
        [SerializeField]
        private int moneyHoarder;

        public int MoneyHoarder => moneyHoarder;

        void OnValidate()
        {

        }
    }
}
