using System.Collections.Generic;

namespace Vellezo.Dorvevan.GameOver
{
    /// <summary>
    /// Handles container that contains concrete <code>IGameOverEnforcers</code> 
    /// </summary>
    public class EnforcersContainer
    {
        private ICollection<IGameOverEnforcer> enforcers;

        /// <summary>
        /// Collection of <code>IGameOverEnforcers</code>
        /// </summary>
        public IEnumerable<IGameOverEnforcer> Enforcers { get { return enforcers; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnforcersContainer"/> class.
        /// </summary>
        public EnforcersContainer()
        {
            // List order is enforcement order, since OverallGameOverEnforcer runs them in
            // sequence; GameEraser expects to come last.
            enforcers = new List<IGameOverEnforcer>
            {
                new DialogueSystemGameOverEnforcer()
            };
        }
    }
}
