/*
 * Relays the first AnimationFinished of one depiction as a single DepictionFinished event with
 * null event args.
 */
using System;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.CustomEvents;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners
{
    public class SingleDepictionFinishListener : IDepictionFinishListener
    {
        private ICombatDepiction depiction;

        public SingleDepictionFinishListener(ICombatDepiction depiction)
        {
            this.depiction = depiction;

            this.depiction.AnimationFinished += this.Depiction_AnimationFinished;
        }
        public event EventHandler DepictionFinished;

        private void Depiction_AnimationFinished(object sender, CombatDepictionEventArgs e)
        {
            // Unsubscribing first means later animations on the same depiction do not raise
            // DepictionFinished again. If nobody is subscribed at that moment, the finish is
            // dropped.
            this.depiction.AnimationFinished -= this.Depiction_AnimationFinished;

            if (DepictionFinished == null)
            {
                return;
            }

            DepictionFinished(this, null);
        }
    }
}
