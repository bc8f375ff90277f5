/*
 * Pairs an action's outcome messages with the objects that apply and depict it. Apply and Depict
 * only forward to the applier and depictor given at construction. Depict listens for the
 * depictor's completion and raises it again as FullDepictionFinished, so listeners should
 * subscribe before calling Depict.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Messages;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors;
using System;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome
{
    public class ActionOutcome : IActionOutcome
    {

        /// <summary>
        /// The opening wrapper feeds the Opening properties and the other feeds Message and
        /// LogMessage; both are read on every access.
        /// </summary>
        private IMessageWrapper openingMessageWrapper, messageWrapper;

        public string Message { get { return messageWrapper.Message; } }
        public string LogMessage { get { return messageWrapper.LogMessage; } }

        private IOutcomeApplier applier;
        private IOutcomeDepictor depictor;

        public string OpeningMessage { get { return openingMessageWrapper.Message; } }
        public string OpeningLogMessage { get { return openingMessageWrapper.LogMessage; } }

        public event EventHandler FullDepictionFinished;

        public ActionOutcome(IMessageWrapper openingMessageWrapper, IMessageWrapper messageWrapper, IOutcomeApplier applier, IOutcomeDepictor depictor)
        {
            this.openingMessageWrapper = openingMessageWrapper;
            this.messageWrapper = messageWrapper;
            this.applier = applier;
            this.depictor = depictor;
        }

        public void Apply()
        {
            applier.Apply();
        }

        public void Depict()
        {
            // Subscribing before starting means a depictor that completes inside Depict is still
            // heard.
            depictor.DepictionComplete += Depictor_DepictionComplete;
            depictor.Depict();
        }

        private void Depictor_DepictionComplete(object sender, EventArgs e)
        {
            // Unsubscribing on completion means each Depict call yields one FullDepictionFinished
            // per completion, and calling Depict again adds no duplicate handler.
            depictor.DepictionComplete -= Depictor_DepictionComplete;
            if (FullDepictionFinished == null)
            {
                return;
            }
            // The depictor's sender and arguments are passed through unchanged.
            FullDepictionFinished(sender, e);
        }
    }

}
