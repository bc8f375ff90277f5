/*
 * Defines the phalanx spearwall push, which is available only against a target in a combat of type
 * VsPhalanx. It builds no button and no tooltip. WeightCommand scores one
 * PhalanxSpearwallPushActionCommand using the helper's hit and opposed-check rollers and the
 * cautious conduct. MakeCommand passes the resistable message container to the command along with
 * the performer and the target.
 */
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.AI;
using Vellezo.Dorvevan.Combat.Messages.Containers;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Combat.UI.Wrappers;
using Vellezo.Dorvevan.Manual.Tooltips;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
    [CreateAssetMenu(fileName = "PhalanxSpearwallPushActionType", menuName = "Dorvevan/Combat/ActionTypes/Phalanx/SpearwallPush")]
    public class PhalanxSpearwallPushActionType : ActionType
    {
        [SerializeField]
        private PhalanxSpearwallPushActionHelper helper;
        [SerializeField]
        private ResistableActionMessageContainer messageContainer;

        public PhalanxSpearwallPushActionHelper Helper => helper;

        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo) => actionAim.Target != null && contextInfo.CombatType == CombatType.VsPhalanx;
        public IActionCommand MakeCommand(ActionAim actionAim) => new PhalanxSpearwallPushActionCommand(helper, messageContainer, actionAim.Performer, actionAim.Target);
        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab) => new NullActionUIWrapper();
        public override ICombatTooltipMaker MakeTooltipMaker() => new NullCombatTooltipMaker();

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            var target = aim.Target;

            if (target == null)
            {
                return new WeightedCommand[0];
            }

            ICollection<WeightedCommand> commands = new List<WeightedCommand>();
            SimpleConduct conduct = aiSettings.CautiousConduct;

            // There are no sub-actions here, so the helper builds both rollers from the performer
            // and the target alone.
            var hitRoller = helper.MakeHitRoller(aim.Performer, target);
            var checkRoller = helper.MakeOpposedCheckRoller(aim.Performer, target);

            // Uses the same formula as the feint. For chances of 0.7 and 0.4 and a coefficient of
            // 2, the weight is 0.7 × 0.4 × 2 = 0.56. The stance floor and the helper's stance loss
            // multiplier may then adjust it through ref.
            float weight = hitRoller.Chance * checkRoller.Chance;
            weight *= conduct.Coefficient;
            conduct.ApplyMinimumStance(ref weight, target.Stats.Stance);
            conduct.AdjustByDamageMultiplier(ref weight, helper.StanceLossMultiplier);

            // When a target exists, the list holds exactly one candidate.
            commands.Add(new WeightedCommand(weight, this.MakeCommand(aim)));
            Debug.Log($"Weight Spearwall Push: " + weight);

            return commands;
        }

        protected override void OnValidate() => base.OnValidate();
    }
}
