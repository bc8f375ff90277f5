/*
 * Defines the knockdown action asset, which follows the feint flow but also requires the
 * performer's inventory to allow it and scores sub-actions with the dangerous conduct. Players
 * choose a sub-action through an ActionWithSubUIWrapper fed by a KnockdownPreviewMaker. The AI
 * gets one weighted KnockdownActionCommand per sub-action from WeightCommand. All commands come
 * from MakeCommand using the shared helper, and the estimate titles are localization keys resolved
 * on request.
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
    [CreateAssetMenu(fileName = "KnockdownActionType", menuName = "Dorvevan/Combat/ActionTypes/Knockdown")]
    public class KnockdownActionType : ActionType
    {
        [SerializeField]
        private string hitEstimateTitle;
        [SerializeField]
        private string checkEstimateTitle;
        [SerializeField]
        private KnockdownActionHelper helper;
        [SerializeField]
        private SimpleTooltipData tooltipData;
        [Space(10), SerializeField]
        private KnockdownSubActionContainer subActionContainer;
        [Space(10), SerializeField]
        private Hotkey knockdownHotkey;

        public KnockdownActionHelper Helper => helper;
        public IKnockdownSubAction[] SubActions => subActionContainer.SubActions;

        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
        {
            // The inventory is read before any check, so a performer is needed even when there is
            // no target. The equipment test runs last, and only when the target and combat-type
            // checks pass.
            var inventory = actionAim.Performer.Inventory;
            return actionAim.Target != null && contextInfo.CombatType == CombatType.Normal && helper.IsActionAvailableByEq(inventory);
        }

        public IActionCommand MakeCommand(ActionAim actionAim, IKnockdownSubAction subAction) => new KnockdownActionCommand(helper, actionAim.Performer, actionAim.Target, subAction);

        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            IPreviewMaker previewMaker = new KnockdownPreviewMaker(this, btnPrefab, estimatePrefab, new SubActionButtonProducer(parent.DetailedChoiceContainer, parent.CombatTooltipContainer));
            return new ActionWithSubUIWrapper(this, parent, btnPrefab, knockdownHotkey, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker() => new SimpleTooltipMaker(DescriptionLocKey, tooltipData);

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            var target = aim.Target;
            if (target == null)
            {
                return new WeightedCommand[0];
            }

            ICollection<WeightedCommand> commands = new List<WeightedCommand>();
            // Unlike the feint, this uses the complex dangerous conduct, whose coefficient depends
            // on the weight itself.
            ComplexConduct conduct = aiSettings.DangerousConduct;

            foreach (IKnockdownSubAction knockdownSubAction in subActionContainer.SubActions)
            {
                var hitRoller = helper.MakeHitRoller(aim.Performer, target, knockdownSubAction.Helper);
                // Only the defender's opposed check factor is passed here, whereas the hit roller
                // above takes the whole sub-action helper.
                var checkRoller = helper.MakeOpposedCheckRoller(aim.Performer, target, knockdownSubAction.Helper.DefenderOpposedCheckFactor);

                float weight = hitRoller.Chance * checkRoller.Chance;
                // The coefficient is looked up from the raw product. Chances of 0.6 and 0.5 give
                // 0.3, and GetCoefficient(0.3) then scales that value, so the scale can differ
                // from one sub-action to the next. The adjustments that follow use the target's
                // current stance and the victim stance loss multiplier.
                weight *= conduct.GetCoefficient(weight);
                conduct.ApplyMinimumStance(ref weight, target.Stats.Stance);
                conduct.AdjustByDamageMultiplier(ref weight, knockdownSubAction.Helper.VictimStanceLossMultiplier);

                // Adds one candidate per configured sub-action, so an empty container yields an
                // empty list.
                commands.Add(new WeightedCommand(weight, this.MakeCommand(aim, knockdownSubAction)));
                Debug.Log($"Weight Knockdown({knockdownSubAction.Description}):" + weight);
            }
            return commands;
        }

        public string GetLocalizedHitEstimateTitle(ILocalizer localizer) => localizer.LocalizeKey(hitEstimateTitle);
        public string GetLocalizedCheckEstimateTitle(ILocalizer localizer) => localizer.LocalizeKey(checkEstimateTitle);
        protected override void OnValidate() => base.OnValidate();
    }
}
