/*
 * Defines the respite action, offered when the performer is fatigued or has no opponents left. The
 * player gets a hotkeyed button with a two-check tooltip and a RespitePreviewMaker estimate. The
 * AI proposes one RespiteActionCommand when the respite conduct permits it. MakeCommand hands the
 * helper and the basic message container to the command.
 */
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.AI;
using Vellezo.Dorvevan.Combat.Messages.Containers;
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
    [CreateAssetMenu(fileName = "RespiteActionType", menuName = "Dorvevan/Combat/ActionTypes/Respite")]
    public class RespiteActionType : ActionType
    {
        [SerializeField]
        private string respiteEstimateTitle;
        [SerializeField]
        private RespiteActionHelper helper;
        [SerializeField]
        private TwoChecksActionTooltipData tooltipData;
        [Space(10), SerializeField]
        private BasicMessageContainer respiteMessageContainer;
        [Space(10), SerializeField]
        private Hotkey respiteHotkey;

        public RespiteActionHelper Helper => helper;

        /// <summary>
        /// A fatigue of 0 hides the action while opponents remain. With an empty opponent list, the
        /// action is available even when the performer is fully rested.
        /// </summary>
        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo) => actionAim.Performer.Stats.Fatigue > 0 || actionAim.Performer.Fighter.Side.Opponents.Count == 0;

        public IActionCommand MakeCommand(ActionAim actionAim) => new RespiteActionCommand(helper, respiteMessageContainer, actionAim.Performer);

        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            // Built the same way as the recover button: the prefab is used directly, the tooltip
            // comes from MakeTooltipMaker, and the preview maker gets the finished button plus the
            // estimate prefab.
            ActionButton button = ActionButtonUtils.MakeButton(parent.Transform, btnPrefab, parent.ActionInputListener, respiteHotkey, GetLocalizedDescription(TranslationLocator.Translator));
            button.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));

            IPreviewMaker previewMaker = new RespitePreviewMaker(this, button, estimatePrefab);
            return new ActionUIWrapper(parent, button, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker() => new RespiteActionTooltipMaker(DescriptionLocKey, tooltipData);

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            // A missing target bypasses CanRespite and always yields a candidate. Otherwise the
            // conduct decides from the performer, and a refusal returns an empty sequence.
            if (aim.Target == null || aiSettings.RespiteConduct.CanRespite(aim.Performer))
            {
                // The weight depends on the performer alone and not on any opponent.
                float weight = aiSettings.RespiteConduct.GetWeight(aim.Performer);
                Debug.Log($"Weight Respite: " + weight);
                return new WeightedCommand[] { new WeightedCommand(weight, this.MakeCommand(aim)) };
            }

            return new WeightedCommand[0];
        }

        /// <summary>
        /// Takes any localizer and resolves the serialized key through it.
        /// </summary>
        public string GetLocalizedRespiteEstimateTitle(ILocalizer translator) => translator.LocalizeKey(respiteEstimateTitle);
        protected override void OnValidate() => base.OnValidate();
    }
}
