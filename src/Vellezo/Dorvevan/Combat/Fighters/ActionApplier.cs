/*
 * Runs one action outcome. It feeds the opening messages, subscribes to the depiction's animation
 * peak and to the outcome's end of depiction, then starts depicting. At the peak it feeds the main
 * messages and applies the outcome. When depiction finishes it re-raises FullDepictionFinished and
 * clears the current outcome.
 */
using System;

using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.Messages;


namespace Vellezo.Dorvevan.Combat.Fighters
{
    public class ActionApplier
    {
        private ICombatDepiction depiction;
        private Actions.Outcome.IActionOutcome currentOutcome;

        public ActionApplier(ICombatDepiction depiction)
        {
            this.depiction = depiction;
        }

        public event EventHandler FullDepictionFinished;

        public void Execute(Actions.Outcome.IActionOutcome outcome)
        {
            this.currentOutcome = outcome;
            CombatMessageStream.FeedMessage(currentOutcome.OpeningMessage);
            CombatMessageStream.FeedLogMessage(currentOutcome.OpeningLogMessage);

            // Both handlers are attached before Depict is called, so events raised during Depict
            // are caught; each handler detaches itself after it runs once.
            currentOutcome.FullDepictionFinished += CurrentOutcome_FullDepictionFinished;
            depiction.AnimationPeak += Depiction_AnimationPeak;

            currentOutcome.Depict();
        }

        private void CurrentOutcome_FullDepictionFinished(object sender, EventArgs e)
        {
            currentOutcome.FullDepictionFinished -= CurrentOutcome_FullDepictionFinished;

            FullDepictionFinished?.Invoke(sender, e);

            currentOutcome = null;
        }

        private void Depiction_AnimationPeak(object sender, EventArgs e)
        {
            depiction.AnimationPeak -= Depiction_AnimationPeak;

            // Reads currentOutcome, which is only set between Execute and the outcome's depiction
            // end.
            CombatMessageStream.FeedMessage(currentOutcome.Message);
            CombatMessageStream.FeedLogMessage(currentOutcome.LogMessage);

            currentOutcome.Apply();
        }

    }
}
