/*
 * Builds a preview for an aim, using the given function to turn commands into UI actions and the
 * localizer for the text.
 */
using System;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers
{
    public interface IPreviewMaker
    {
        void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator);
    }
}
