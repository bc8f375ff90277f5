/*
 * Raises End once the fighter's action and the applier's full depiction have both finished, in
 * either order. ActionStarted sets both flags, and each finish event clears one flag and then
 * checks both.
 */
using System;

namespace Vellezo.Dorvevan.Combat.Fighters
{
    public class ActionState
    {
        private bool acting;
        private bool animating;

        public ActionState(IFighter fighter, ActionApplier applier)
        {
            this.acting = false;

            fighter.ActionStarted += Fighter_ActionStarted;
            fighter.ActionFinished += Fighter_ActionFinished;
            applier.FullDepictionFinished += Applier_FullDepictionFinished;
        }

        public event EventHandler End;

        private void Fighter_ActionStarted(object sender, EventArgs e)
        {
            acting = true;
            animating = true;
        }

        private void Fighter_ActionFinished(object sender, EventArgs e)
        {
            acting = false;
            CheckFinished();
        }

        private void Applier_FullDepictionFinished(object sender, EventArgs e)
        {
            animating = false;
            CheckFinished();
        }

        private void CheckFinished()
        {
            // Example: ActionFinished arrives first, which clears acting, but animating is still
            // true, so nothing happens; the later depiction finish clears animating and raises End
            // with null args.
            if (!acting && !animating)
            {
                End?.Invoke(this, null);
            }
        }
    }
}
