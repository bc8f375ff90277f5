using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    /// <summary>
    /// Keeps track of the happenings already played, so that they are not repeated too soon (or ever, for non repeatable ones).
    /// </summary>
    public interface IUsedHappenings
    {
        /// <summary>
        /// Whether the happening of this conversation can be played now.
        /// </summary>
        bool IsEligible(string conversationName);

        /// <summary>
        /// Non-repeatable happenings are meant never to become eligible again once registered.
        /// </summary>
        void RegisterNonRepeatable(string conversationName);

        void RegisterRepeatable(string conversationName);

        SavedUsedHappenings GetSaveData();

        /// <summary>
        /// Takes the data GetSaveData gives.
        /// </summary>
        void LoadData(SavedUsedHappenings savedData);

        void ClearAll();
    }
}
