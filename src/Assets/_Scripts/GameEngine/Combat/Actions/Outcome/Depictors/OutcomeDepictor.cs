/*
 * Base for outcome depictors. A subclass's Depict registers one finish listener through
 * ListenForCompletion, and the base forwards that listener's single finish as DepictionComplete.
 */
using System;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public abstract class OutcomeDepictor : IOutcomeDepictor
    {
        private IDepictionFinishListener finishListener;

        public event EventHandler DepictionComplete;

        public abstract void Depict();

        protected void ListenForCompletion(IDepictionFinishListener listener)
        {
            this.finishListener = listener;
            this.finishListener.DepictionFinished += this.FinishListener_DepictionFinished;
        }

        private void FinishListener_DepictionFinished(object sender, EventArgs e)
        {
            this.finishListener.DepictionFinished -= this.FinishListener_DepictionFinished;

            if (DepictionComplete == null) 
            {
                return;
            }

            // Passes the listener on as sender and its event args unchanged, so subscribers do not
            // receive this depictor as sender.
            DepictionComplete(sender, e);
        }
    }
}
