/*
 * Asset that picks the rotations-past applier for a combat. Phalanx combats get the phalanx
 * variant, which also receives the serialized regenerate helper, and every other combat type gets
 * the plain RotationsPastApplier.
 */
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Rotation
{
    public class RotationsPastApplierFactory : ScriptableObject
    {
        [SerializeField, TooltipAttribute("Helper for the Phalanx Regenerate action")] private PhalanxRegenerateActionHelper phalanxRegenHelper;

        public IRotationsPastApplier MakeRotationsPastApplier(CombatType combatType, IRotationEnemySettings settings)
        {
            switch (combatType)
            {
                case CombatType.VsPhalanx: return new PhalanxRotationsPastApplier(settings, phalanxRegenHelper);
                default: return new RotationsPastApplier(settings);
            }
        }
    }
}
