using System.Collections.Generic;
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    /// <summary>
    /// Specific implementation of used happenings handler during foragin sessions.
    /// The idea is that during this phase you still want to keep the not repeatable happenings separate from the phases between sessions.
    /// However, repetition distance is less critical and repeatable happening only count during foraging.
    /// This is done replicating the same behavior of the normal UsedHappenings: never return twice the same happening from this handler, but
    /// always record everything in the normal one.
    /// </summary>
    public class ForagingSessionUsedHappenings : IUsedHappenings
    {
        /// <summary>
        /// Repeatable names used in this session only; emptied by ClearAll and not sent to the
        /// game-wide handler.
        /// </summary>
        private readonly ISet<string> repeatable; 
        private readonly IUsedHappenings gameUsedHappenigns;

        public ForagingSessionUsedHappenings(IUsedHappenings gameUsedHappenigns)
        {
            this.gameUsedHappenigns = gameUsedHappenigns;
            repeatable = new HashSet<string>();
        }

        /// <inheritdoc />
        public void ClearAll()
        {
            // Clears only the session set; the game-wide handler keeps everything it recorded.
            repeatable.Clear();
        }

        /// <inheritdoc />
        public SavedUsedHappenings GetSaveData()
        {
            // This should never happen, since foraging happenings are not saved.
            return new SavedUsedHappenings(new HashSet<string>(), new List<string>());
        }

        /// <inheritdoc />
        public bool IsEligible(string conversationName)
        {
            // A name must be unused in this session and also eligible game-wide, so game-wide
            // exclusions still apply during foraging.
            return !repeatable.Contains(conversationName) && gameUsedHappenigns.IsEligible(conversationName);
        }

        /// <inheritdoc />
        public void LoadData(SavedUsedHappenings savedData)
        {
            // This should never happen, since foraging happenings are not saved.
        }

        /// <inheritdoc />
        public void RegisterNonRepeatable(string conversationName)
        {
            // Forwarded so non-repeatable happenings stay blocked after the session ends.
            gameUsedHappenigns.RegisterNonRepeatable(conversationName);
        }

        /// <inheritdoc />
        public void RegisterRepeatable(string conversationName)
        {
            // The session set has no size limit, so the name stays excluded until ClearAll.
            repeatable.Add(conversationName);
        }
    }
}
