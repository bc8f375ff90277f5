using Vellezo.Dorvevan.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    /// <summary>
    /// This is a serializer for game saves.
    /// </summary>
    public abstract class GameSerializer : ScriptableObject, IGameSerializer
    {
        /// <summary>
        /// Returns true if a game was previously saved and did not get erased.
        /// </summary>
        public abstract bool HasSavedGame { get; }

        /// <summary>
        /// Reads from the save file the data which has been previously saved.
        /// </summary>
        /// <returns>Saved game info. Null if there is no save file.</returns>
        public abstract SavedGame Read();

        /// <summary>
        /// Writes on the save file.
        /// </summary>
        /// <param name="gameData">Game informations to save.</param>
        public abstract void Write(SavedGame gameData);

        /// <summary>
        /// Erases the saved data.
        /// </summary>
        public abstract void Erase();

        /// <summary>
        /// Creates, if required, any save structure that has to be created before a serializer can write on it.
        /// </summary>
        public abstract void CreateSaveStructureIfNotExists();
    }

}
