/*
 * Binds a close-in button that the caller already created to a command for the current aim on
 * every preview. It adds no estimates and creates no buttons of its own.
 */
using System;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Combat.UI.Utils;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers
{
    public class CloseInPreviewMaker : IPreviewMaker
    {
        private CloseInActionType actionType;
        private ActionButton closeInButton;

        public CloseInPreviewMaker(CloseInActionType actionType, ActionButton closeInButton)
        {
            this.actionType = actionType;
            this.closeInButton = closeInButton;
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // Rebinding on each preview keeps the button's command matched to the most recent aim.
            closeInButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));
        }
    }
}
