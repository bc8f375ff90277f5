/*
 * Exposes what action buttons need from their container: the detailed choice and tooltip
 * containers, the transform to place them under, the action input listener and whether the
 * container is active.
 */
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Buttons
{
    /// <summary>
    /// Container where the action buttons are placed.
    /// </summary>
    public interface IUIParent
    {
        DetailedChoiceContainer DetailedChoiceContainer { get; }

        ICombatTooltipContainer CombatTooltipContainer { get; }

        Transform Transform { get; }

        InputListener ActionInputListener { get; }

        bool IsActive { get; }
    }
}
