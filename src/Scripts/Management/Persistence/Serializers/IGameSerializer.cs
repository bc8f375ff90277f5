using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    /// <summary>
    /// A serializer for game saves.
    /// </summary>
    public interface IGameSerializer
    {
        bool HasSavedGame { get; }
        SavedGame Read();
        void Write(SavedGame gameData);
        void Erase();
        void CreateSaveStructureIfNotExists();
    }
}
