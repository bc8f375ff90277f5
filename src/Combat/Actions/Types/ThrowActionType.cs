/*
 * Defines the throw action as an editor-created asset. It decides when a performer may throw,
 * builds the command that carries out the throw, and builds the action button with its tooltip and
 * estimate preview. It also exposes its helper and localized estimate titles, but offers the AI no
 * weighted commands.
 */
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Combat.AI;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Utils;
using Vellezo.Dorvevan.Combat.UI.Wrappers;
using Vellezo.Dorvevan.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers;
using Vellezo.Dorvevan.Interface.UInput;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
    [CreateAssetMenu(
            fileName = "ThrowActionType",
            menuName = "Dorvevan/Combat/ActionTypes/Throw")
    ]
    public class ThrowActionType : ActionType
    {
        /// <summary>
        /// Both titles are localization keys resolved by the two GetLocalized methods.
        /// </summary>
        [SerializeField] string hitEstimateTitle = default;
        [SerializeField] string shieldLostEstimateTitle = default;
        /// <summary>
        /// Sets the one kind of combat this throw belongs to; IsAvailable compares it with the
        /// current context.
        /// </summary>
        [SerializeField] CombatType combatType = default;

        [SerializeField] ThrowActionHelper helper = default;
        [SerializeField] TwoChecksActionTooltipData tooltipData = default;

        [SerializeField] ThrowActionMessageContainer throwMessageContainer = default;

        [Space(10)]
        [SerializeField] Hotkey throwHotkey = default;

        public ThrowActionHelper Helper { get => helper; }

        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
        {
            // All three conditions must hold, and && stops at the first false one, so a performer
            // with zero javelins makes the action unavailable whatever the context says.
            return actionAim.Performer.Inventory.Javelin.Javelins > 0
                && combatType == contextInfo.CombatType
                && contextInfo.CanThrow;
        }

        /// <summary>
        /// Not an override, so callers need the concrete type. The command receives the helper, the
        /// message container, the performer and the target.
        /// </summary>
        public IActionCommand MakeCommand(ActionAim actionAim)
        {
            return new ThrowActionCommand(helper, throwMessageContainer, actionAim.Performer, actionAim.Target);
        }

        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            // The description is localized through the global TranslationLocator translator when
            // the button is built, not through a passed-in localizer.
            var button = ActionButtonUtils.MakeButton(parent.Transform, btnPrefab, parent.ActionInputListener,
                throwHotkey, GetLocalizedDescription(Interface.Localization.TranslationLocator.Translator));
            button.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));

            // The preview maker receives this asset and the new button, and the wrapper ties both
            // to the parent.
            var previewMaker = new ThrowPreviewMaker(this, button, estimatePrefab);
            return new ActionUIWrapper(parent, button, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker()
        {
            return new ThrowActionTooltipMaker(DescriptionLocKey, tooltipData);
        }

        public string GetLocalizedHitEstimateTitle(ILocalizer localizer)
        {
            return localizer.LocalizeKey(hitEstimateTitle);
        }

        public string GetLocalizedShieldLostEstimateTitle(ILocalizer localizer)
        {
            return localizer.LocalizeKey(shieldLostEstimateTitle);
        }

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            // The empty array means the AI gets no candidate throw commands from this type.
            return new WeightedCommand[0];
        }

        protected override void OnValidate()
        {
            // Calling the base keeps the parent class's editor validation running for this asset.
            base.OnValidate();
        }
    }
}
