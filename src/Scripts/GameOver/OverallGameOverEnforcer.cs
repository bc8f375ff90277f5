using System.Collections.Generic;

namespace Vellezo.Dorvevan.GameOver
{
    /// <summary>
    /// Handles implementation of <code>ICompositeGameOverEnforcers</code> that has many <code>IGameOverEnforcers</code>
    /// and enforces over all of them.
    /// </summary>
    public class OverallGameOverEnforcer : IGameOverEnforcer
    {
        private IEnumerable<IGameOverEnforcer> enforcers;

        /// <summary>
        /// Initializes a new instance of the <see cref="OverallGameOverEnforcer"/> class.
        /// </summary>
        /// <param name="enforcers">The enforcers.</param>
        public OverallGameOverEnforcer(IEnumerable<IGameOverEnforcer> enforcers)
        {
            // The sequence is stored as given, not copied, and enumerated on each Enforce.
            this.enforcers = enforcers;
        }

        public void Enforce()
        {
            // Runs in enumeration order; an exception stops the rest, and an empty sequence does
            // nothing.
            foreach (IGameOverEnforcer enforcer in enforcers)
            {
                enforcer.Enforce();
            }
        }
    }
}
