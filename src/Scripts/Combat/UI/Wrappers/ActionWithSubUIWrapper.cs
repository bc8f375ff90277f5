/*
 * Gives an action type a main button that opens the shared detailed choice container and fills
 * that container with sub-choice buttons on each preview. The constructor builds the main button
 * with the localized description, tooltip and hotkey of the action type, and a press calls Show
 * with this wrapper. PreviewCommand then rebuilds the container's contents, and a chosen
 * sub-command raises CommandLaunch and closes the container.
 */
using System;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Utils;
using Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Combat.UI.Wrappers
{
    /// <summary>
    /// IUIWrapper implementation that binds the previews and commands to the UI elements while also opening the specialized DetailedChoiceHandler given the action type and binding
    /// to it the related sub-elements clones, especific for that action type
    /// </summary>
    public class ActionWithSubUIWrapper : IUIWrapper
    {
        private DetailedChoiceContainer subChoiceContainer;
        private IPreviewMaker previewMaker;
        private ActionButton mainActionButton;

        public ActionWithSubUIWrapper(IActionType actionType, IUIParent uiParent, ActionButton btnPrefab, Hotkey btnHotkey, IPreviewMaker previewMaker)
        {
            this.previewMaker = previewMaker;
            // The container comes from the UI parent, so every wrapper built from that parent
            // works with the same container.
            this.subChoiceContainer = uiParent.DetailedChoiceContainer;
            var translator = Interface.Localization.TranslationLocator.Translator;
            this.mainActionButton = ActionButtonUtils.MakeButton(uiParent.Transform, btnPrefab,
                                                                 uiParent.ActionInputListener, btnHotkey,
                                                                 actionType.GetLocalizedDescription(translator));
            this.mainActionButton.SetTooltipOpener(new CombatTooltipOpener(uiParent.CombatTooltipContainer, actionType.MakeTooltipMaker()));
            // The lambda passes this wrapper to Show, which PreviewCommand compares with
            // CurrentWrapper later.
            this.mainActionButton.SetAction(() => subChoiceContainer.Show(this));
        }

        public event EventHandler<CommandEventArgs> CommandLaunch;

        public void DestroyControl()
        {
            GameObject.Destroy(mainActionButton.gameObject);
        }

        /// <summary>
        /// Other wrappers that share the container leave its contents untouched, because the check
        /// below matches only this wrapper.
        /// </summary>
        public void PreviewCommand(ActionAim aim)
        {
            // If the detailed choice handler is open, previews for this type, otherwise do nothing
            if (subChoiceContainer.IsOpen && subChoiceContainer.CurrentWrapper == this)
            {
                ICharacter enemy = aim.Target;
                // The container is cleared before the target check, so without a target it stays
                // open but empty instead of keeping buttons built for an earlier aim.
                subChoiceContainer.ClearAll();

                if (enemy != null)
                {
                    // The preview maker fills the container with sub-choice buttons and binds each
                    // one to a command through MakeAction.
                    previewMaker.MakePreview(aim, MakeAction, Interface.Localization.TranslationLocator.Translator);
                }
            }
        }

        public UnityAction MakeAction(IActionCommand cmd)
        {
            return () =>
            {
                // The event fires first and the container closes afterwards, so one press does
                // both even if no handler is subscribed.
                CommandLaunch?.Invoke(this, new CommandEventArgs(cmd));
                subChoiceContainer.Close();
            };
        }
    }
}
