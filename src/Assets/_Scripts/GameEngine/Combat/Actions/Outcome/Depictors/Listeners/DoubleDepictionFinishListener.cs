/*
 * Turns the AnimationFinished events of two depictions into one DepictionFinished event, raised
 * once both have fired in either order.
 */
using System;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.CustomEvents;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners
{
    public class DoubleDepictionFinishListener : IDepictionFinishListener
    {
        ICombatDepiction attackerDepiction;

        ICombatDepiction defenderDepiction;

        /// <summary>
        /// False until the first of the two animations finishes; the second finish then finds it
        /// true and raises the event.
        /// </summary>
        bool waitingForLast;

        public DoubleDepictionFinishListener(ICombatDepiction attackerDepiction, ICombatDepiction defenderDepiction)
        {
            this.attackerDepiction = attackerDepiction;
            this.defenderDepiction = defenderDepiction;

            this.waitingForLast = false;

            this.attackerDepiction.AnimationFinished += this.AttackerDepiction_AnimationFinished;
            this.defenderDepiction.AnimationFinished += this.DefenderDepiction_AnimationFinished;
        }

        public event EventHandler DepictionFinished;

        private void DefenderDepiction_AnimationFinished(object sender, CombatDepictionEventArgs e)
        {
            // Each handler unsubscribes itself, so a depiction that finishes again cannot be
            // counted twice.
            this.defenderDepiction.AnimationFinished -= this.DefenderDepiction_AnimationFinished;
            this.CheckIsOver();
        }

        private void AttackerDepiction_AnimationFinished(object sender, CombatDepictionEventArgs e)
        {
            this.attackerDepiction.AnimationFinished -= this.AttackerDepiction_AnimationFinished;
            this.CheckIsOver();
        }

        /// <summary>
        /// The first call only sets the flag, and the second raises DepictionFinished with null
        /// event args. If nothing is subscribed at that moment, no event is raised and there is no
        /// retry.
        /// </summary>
        private void CheckIsOver()
        {
            if (waitingForLast)
            {
                if (DepictionFinished == null)
                {
                    return;
                }

                DepictionFinished(this, null);
            }
            else
            {
                waitingForLast = true;
            }
        }
    }
}
