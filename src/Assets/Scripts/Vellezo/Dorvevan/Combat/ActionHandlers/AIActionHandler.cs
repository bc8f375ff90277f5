/*
 * Makes combat decisions for a computer-controlled character. Act starts a coroutine that waits
 * pauseDecisionTime (0.8 s) and then picks one target. It gathers weighted commands from every
 * action available against that target, keeps those within DiscardProportionThreshold of the best
 * weight and draws one at random. RangedAct answers at once with a NullActionCommand. Both paths
 * end by raising OnCommand, which is the only way a decision leaves this class.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.AI;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.ActionHandlers
{
    public class AIActionHandler : ActionHandler
    {
        [SerializeField] private AISettings aiSettings;

        /// <summary>
        /// Pause before the decision is made
        /// </summary>
        private static readonly float pauseDecisionTime = 0.8f;

        public override void Act()
        {
            StartCoroutine(MakeDecision());
        }

        public override void RangedAct()
        {
            OnCommand(this, new CommandEventArgs(new NullActionCommand(character)));
        }

        private IEnumerator MakeDecision()
        {
            yield return new WaitForSeconds(pauseDecisionTime);

            ChooseAction();
        }

        private void ChooseAction()
        {
            IRandom random = RandomLocator.RandomGenerator;
            // The target is chosen once per decision, so every action is weighed against the same
            // aim.
            ICharacter target = aiSettings.OpponentChoiceConduct.SelectTarget(character.Fighter.Side.Opponents, random);
            ActionAim aim = new ActionAim(character) { Target = target };
            var possibleActions = new List<ProportionValue<IActionCommand>>();

            foreach (var action in accessibleActions.Actions.Where(a => a.IsAvailable(aim, currentContextInfo)))
            {
                var weightedCommands = action.WeightCommand(aim, aiSettings);

                foreach (var weightedCommand in weightedCommands)
                {
                    possibleActions.Add(ProportionValue.Create(weightedCommand.Weight, weightedCommand.Command));
                }
            }

            IActionCommand actionToPerform;

            var fits = possibleActions.Where(c => c.Proportion > 0.0f);

            // With no available actions, or only zero weights, the character passes with a
            // NullActionCommand.
            if (!fits.Any())
            {
                actionToPerform = new NullActionCommand(character);
            }
            else
            {
                /**
                 * Choose command
                 * Discard options that are not within some proportion from the most valuable one
                 * Then select one at random
                 */
                var interestingCommands = FilterUnfit(possibleActions, aiSettings.DiscardProportionThreshold);

                actionToPerform = ProportionValue.ChooseByRandom(interestingCommands, random).Value;
            }

            OnCommand(this, new CommandEventArgs(actionToPerform));
        }

        private IEnumerable<ProportionValue<T>> FilterUnfit<T>(ICollection<ProportionValue<T>> canditates,
            float discardProportionThreshold)
        {
            // Candidates keep a weight of at least the best weight times the threshold: with
            // weights 10, 6 and 2 and a threshold of 0.5 the cutoff is 5, leaving 10 and 6. Max
            // needs a non-empty collection, which the caller guarantees by checking fits first.
            float threshold = canditates.Max(pv => pv.Proportion) * discardProportionThreshold;

            return canditates.Where(pv => pv.Proportion >= threshold);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
