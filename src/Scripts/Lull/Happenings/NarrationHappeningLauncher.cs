/*
 * Launcher that starts the narration it was given at construction whenever it is launched.
 */
using Vellezo.Dorvevan.Dialogue;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    /// <summary>
    /// Narrates a random happening.
    /// </summary>
    public class NarrationHappeningLauncher : IHappeningLauncher
    {
        private readonly Narration conversationStarter;

        public NarrationHappeningLauncher(Narration conversationStarter)
        {
            this.conversationStarter = conversationStarter;
        }

        /// <inheritdoc/>
        public void Launch()
        {
            // Every call starts the same narration again, because this launcher keeps no record of
            // earlier launches.
            conversationStarter.StartNarration();
        }
    }
}
