/*
 * Defines the recover action, available whenever the performer's stance is not at its cap. The
 * player gets a hotkeyed button with a two-check tooltip and a RecoverPreviewMaker estimate. The
 * AI gets a single RecoverActionCommand, whose weight the recover conduct derives from stances.
 * MakeCommand hands the helper and the basic message container to the command.
 */
using Vellezo.Dorvevan.Characters;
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
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
    [CreateAssetMenu(fileName = "RecoverActionType", menuName = "Dorvevan/Combat/ActionTypes/Recover")]
    public class RecoverActionType : ActionType
    {
        [SerializeField]
        private string recoverEstimateTitle;
        [SerializeField]
        private RecoverActionHelper helper;
        [SerializeField]
        private TwoChecksActionTooltipData tooltipData;
        [Space(10), SerializeField]
        private BasicMessageContainer recoverMessageContainer;
        [Space(10), SerializeField]
        private Hotkey recoverHotkey;

        public RecoverActionHelper Helper => helper;

        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo) => !actionAim.Performer.Stats.IsAtCapStance();
        public IActionCommand MakeCommand(ActionAim actionAim) => new RecoverActionCommand(helper, recoverMessageContainer, actionAim.Performer);
        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            // The prefab is passed straight to MakeButton with no recolored template, and the
            // tooltip content comes from MakeTooltipMaker.
            ActionButton button = ActionButtonUtils.MakeButton(parent.Transform, btnPrefab, parent.ActionInputListener, recoverHotkey, GetLocalizedDescription(TranslationLocator.Translator));
            button.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));

            IPreviewMaker previewMaker = new RecoverPreviewMaker(this, button, estimatePrefab);
            return new ActionUIWrapper(parent, button, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker() => new RecoverActionTooltipMaker(DescriptionLocKey, tooltipData);

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            ICharacter performer = aim.Performer;
            // The opponents are those of the performer's fighter side, and their stances feed the
            // weight below.
            ICollection<ICharacter> opponents = performer.Fighter.Side.Opponents;

            float weight;
            // Max and Min throw on an empty sequence, so with no opponents the conduct weighs the
            // performer's stance alone.
            if (opponents.Count == 0)
            {
                weight = aiSettings.RecoverConduct.GetWeight(performer.Stats.Stance);
            }
            else
            {
                // For example, a performer at stance 30 facing opponents at 50 and 80 calls
                // GetWeight(30, 80, 50), with the strongest stance passed before the weakest.
                weight = aiSettings.RecoverConduct.GetWeight(performer.Stats.Stance, opponents.Max(o => o.Stats.Stance), opponents.Min(o => o.Stats.Stance));
            }

            Debug.Log($"Weight Recover: " + weight);

            // Exactly one candidate is returned every time, even without a target, because the
            // target is never read here.
            return new WeightedCommand[] { new WeightedCommand(weight, this.MakeCommand(aim)) };
        }


        /// <summary>
        /// Resolves the serialized key through the given localizer.
        /// </summary>
        public string GetLocalizedRecoverEstimateTitle(ILocalizer localizer) => localizer.LocalizeKey(recoverEstimateTitle);
        protected override void OnValidate() => base.OnValidate();
    }
}
