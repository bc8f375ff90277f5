using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Management.Persistence
{
    /// <summary>
    /// Saves, loads and resets the data of the dialogue database.
    /// </summary>
    public interface IDialogueDataWrapper
    {
        void Save(SavedGame savedGame);
        void Load(SavedGame savedGame);
        void Reset();
    }
}
