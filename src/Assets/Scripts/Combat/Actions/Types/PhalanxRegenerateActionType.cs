/*
 * Defines a phalanx regeneration action that offers no button or tooltip; its candidate command is
 * produced by WeightCommand. It is available while the performer is wounded and the helper judges
 * that current and maximum health warrant regeneration. WeightCommand proposes a single
 * PhalanxRegenerateActionCommand at the conduct's fixed weight.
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
using Vellezo.Dorvevan.Rng;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Types
{
    [CreateAssetMenu(fileName = "PhalanxRegenerateActionType", menuName = "Dorvevan/Combat/ActionTypes/Phalanx/Regenerate")]
    public class PhalanxRegenerateActionType : ActionType
    {
        [SerializeField]
        private PhalanxRegenerateActionHelper helper;
        [Space(10), SerializeField]
        private BasicMessageContainer regenerateMessageContainer;

        public PhalanxRegenerateActionHelper Helper => helper;

        /// <summary>
        /// The wounded check comes first, so the helper's health test runs only for a wounded
        /// performer.
        /// </summary>
        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo) => actionAim.Performer.Stats.IsWounded && helper.ShouldRegenerate(actionAim.Performer.Stats.Health, actionAim.Performer.Stats.MaxHealth);
        public IActionCommand MakeCommand(ActionAim actionAim) => new PhalanxRegenerateActionCommand(helper, regenerateMessageContainer, actionAim.Performer);
        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab) => new NullActionUIWrapper();
        public override ICombatTooltipMaker MakeTooltipMaker() => new NullCombatTooltipMaker();

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            // Without a target the roulette is skipped and the command is always proposed. With a
            // target, the conduct rolls against the fighter's cooldown regulator using the shared
            // random generator, and a failed roll yields no candidate.
            if (aim.Target == null || aiSettings.RegenerateConduct.Roulette(aim.Performer.Fighter.CooldownRegulator, RandomLocator.RandomGenerator))
            {
                return new WeightedCommand[] { new WeightedCommand(aiSettings.RegenerateConduct.Weight, MakeCommand(aim)) };
            }

            return new WeightedCommand[0];
        }

        protected override void OnValidate() => base.OnValidate();
    }
}
