/*
 * Links a preview maker to the combat UI for an action chosen with one directly pressed button.
 * Previews are built only while the UI parent is active, and the commands they produce are raised
 * as CommandLaunch events when their button action runs.
 */
using System;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Combat.UI.Wrappers
{
    /// <summary>
    /// IUIWrapper implementation that binds the previews and commands to the UI elements without supporting specialized choices via intermediate buttons
    /// </summary>
    internal class ActionUIWrapper : IUIWrapper
    {
        private IPreviewMaker previewMaker;
        private IUIParent uiParent;

        private ActionButton actionButton;

        public ActionUIWrapper(IUIParent uiParent, ActionButton concreteActionButton, IPreviewMaker previewMaker)
        {
            this.uiParent = uiParent;
            this.previewMaker = previewMaker;
            this.actionButton = concreteActionButton;
        }

        public event EventHandler<CommandEventArgs> CommandLaunch;

        public void DestroyControl()
        {
            GameObject.Destroy(actionButton.gameObject);
        }

        public void PreviewCommand(ActionAim aim)
        {
            if (uiParent.IsActive)
            {
                // MakeAction is passed in as the factory, so every command the preview maker
                // builds becomes a UnityAction that fires this wrapper's event.
                previewMaker.MakePreview(aim, MakeAction, TranslationLocator.Translator);
            }
        }

        public UnityAction MakeAction(IActionCommand cmd)
        {
            // The closure captures cmd, so the command is raised when the button action runs, not
            // when the preview is made; with no subscribers the call does nothing.
            return () =>
            {
                CommandLaunch?.Invoke(this, new CommandEventArgs(cmd));
            };
        }
    }
}
