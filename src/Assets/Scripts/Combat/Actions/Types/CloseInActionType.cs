/*
 * Defines a combat action asset that is always available, shows as a recolored button with a
 * hotkey, localized label and simple tooltip, and gives the AI nothing to choose. The button path
 * runs from MakeUiWrapper through ActionButtonUtils to an ActionUIWrapper paired with a
 * CloseInPreviewMaker. Commands come from MakeCommand, which carries the performer alone.
 */
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.AI;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Combat.UI.Utils;
using Vellezo.Dorvevan.Combat.UI.Wrappers;
using Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
    [CreateAssetMenu(fileName = "CloseInActionType", menuName = "Dorvevan/Combat/ActionTypes/CloseIn")]
    public class CloseInActionType : ActionType
    {
        [SerializeField]
        private Color actionButtonColor;
        [SerializeField]
        private SimpleTooltipData tooltipData;
        [Space(10), SerializeField]
        private Hotkey closeInHotkey;

        /// <summary>
        /// Ignores both the aim and the context, so the action is offered in every combat type and
        /// even without a target.
        /// </summary>
        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo) => true;

        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            // Recoloring a clone leaves the shared prefab asset unchanged. The clone serves only
            // as the template for MakeButton and is destroyed at the end of this method.
            ActionButton buttonTemplate = Instantiate(btnPrefab);
            buttonTemplate.SetBtnColor(actionButtonColor);
            ActionButton button = ActionButtonUtils.MakeButton(parent.Transform, buttonTemplate, parent.ActionInputListener, closeInHotkey, GetLocalizedDescription(TranslationLocator.Translator));
            button.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));
            Destroy(buttonTemplate.gameObject);

            IPreviewMaker previewMaker = new CloseInPreviewMaker(this, button);
            return new ActionUIWrapper(parent, button, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker() => new SimpleTooltipMaker(DescriptionLocKey, tooltipData);
        public IActionCommand MakeCommand(ActionAim actionAim) => new NullActionCommand(actionAim.Performer);

        /// <summary>
        /// Returns an empty sequence, so AI weighing gets no candidate command from this type.
        /// </summary>
        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings) => new WeightedCommand[0];

        protected override void OnValidate() => base.OnValidate();
    }
}
