/*
 * Defines the feint action asset, which needs a target and a normal combat and is split into
 * sub-actions held in a serialized container. The player picks a sub-action through an
 * ActionWithSubUIWrapper whose FeintPreviewMaker makes the sub-action buttons. The AI scores every
 * sub-action in WeightCommand and receives one weighted FeintActionCommand per entry. Both paths
 * build their commands with MakeCommand from the shared helper, and the estimate titles are
 * localization keys turned into text on request.
 */
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions.Containers;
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
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
    [CreateAssetMenu(fileName = "FeintActionType", menuName = "Dorvevan/Combat/ActionTypes/Feint")]
    public class FeintActionType : ActionType
    {
        /// <summary>
        /// Holds a localization key, not display text. GetLocalizedHitEstimateTitle resolves it,
        /// and GetLocalizedCheckEstimateTitle does the same for the next field.
        /// </summary>
        [SerializeField]
        private string hitEstimateTitle;
        [SerializeField]
        private string checkEstimateTitle;
        [SerializeField]
        private FeintActionHelper helper;
        [SerializeField]
        private SimpleTooltipData tooltipData;
        [Space(10), SerializeField]
        private FeintSubActionContainer subActionContainer;
        [Space(10), SerializeField]
        private Hotkey feintHotkey;

        public FeintActionHelper Helper => helper;
        public IFeintSubAction[] SubActions => subActionContainer.SubActions;

        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo) => actionAim.Target != null && contextInfo.CombatType == CombatType.Normal;

        public IActionCommand MakeCommand(ActionAim actionAim, IFeintSubAction subAction) => new FeintActionCommand(helper, actionAim.Performer, actionAim.Target, subAction);

        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            // The wrapper gets the prefab and the hotkey rather than a finished button. Sub-action
            // buttons are produced into the parent's detailed choice container, with their
            // tooltips going to its combat tooltip container.
            IPreviewMaker previewMaker = new FeintPreviewMaker(this, btnPrefab, estimatePrefab, new SubActionButtonProducer(parent.DetailedChoiceContainer, parent.CombatTooltipContainer));
            return new ActionWithSubUIWrapper(this, parent, btnPrefab, feintHotkey, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker() => new SimpleTooltipMaker(DescriptionLocKey, tooltipData);

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            // With no target there is nothing to roll against, so no candidates are produced.
            if (aim.Target == null)
            {
                return new WeightedCommand[0];
            }

            ICollection<WeightedCommand> commands = new List<WeightedCommand>();
            SimpleConduct conduct = aiSettings.CautiousConduct;

            foreach (IFeintSubAction FeintSubAction in subActionContainer.SubActions)
            {
                var hitRoller = helper.MakeHitRoller(aim.Performer, aim.Target, FeintSubAction.Helper);
                var checkRoller = helper.MakeOpposedCheckRoller(aim.Performer, aim.Target, FeintSubAction.Helper);

                // Weight is hit chance times opposed-check chance times the cautious coefficient.
                // For chances 0.8 and 0.5 and a coefficient of 1.5, it is 0.8 × 0.5 × 1.5 = 0.6.
                // The two ref calls below may then change it, using the target's stance and the
                // sub-action's stance loss multiplier.
                float weight = (hitRoller.Chance * checkRoller.Chance) * conduct.Coefficient;
                conduct.ApplyMinimumStance(ref weight, aim.Target.Stats.Stance);
                conduct.AdjustByDamageMultiplier(ref weight, FeintSubAction.Helper.StanceLossMultiplier);

                Debug.Log($"Weight Feint ({FeintSubAction.Description}): " + weight);

                commands.Add(new WeightedCommand(weight, this.MakeCommand(aim, FeintSubAction)));
            }

            return commands;
        }

        public string GetLocalizedHitEstimateTitle(ILocalizer localizer) => localizer.LocalizeKey(hitEstimateTitle);
        public string GetLocalizedCheckEstimateTitle(ILocalizer localizer) => localizer.LocalizeKey(checkEstimateTitle);
        protected override void OnValidate() => base.OnValidate();
    }
}
