/*
 * Unity component holding the cost calculator and character limits assets. It combines them with
 * the caller's points tracker into a helper and builds the attribute container for the located
 * player.
 */
using System;
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class AttributeEnhancementContainerFactory : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Attribute enhancement cost calculator")]
        private AttributeEnhancementCost costCalculator;
        [SerializeField]
        private CharacterLimitsSettings characterLimits;

        public AttributeEnhancementContainer MakeAttributeEnhancementContainer(IEnhancementPointsTracker pointsTracker)
        {
            IAttributeEnhancementHelper helper = new AttributeEnhancementHelper(pointsTracker, characterLimits, costCalculator);
            return new AttributeEnhancementContainer(PlayerLocator.GetPlayer(), helper);
        }
        private void OnValidate()
        {

        }
    }
}
