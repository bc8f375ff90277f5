/*
 * Abstract asset base that gives each equipment enhancement option the point cost charged when it
 * is selected.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public abstract class EquipmentEnhancementData : ScriptableObject
    {
        [SerializeField]
        private int cost;
        public int Cost => cost;
        protected virtual void OnValidate()
        {

        }
    }
}
