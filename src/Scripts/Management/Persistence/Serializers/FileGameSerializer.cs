/*
 * Stores a single saved game as a file under the persistent data folder, with the directory and
 * file name set in the inspector. Reading and writing are delegated to low-level serializers from
 * two separate factories, so the read format and the write format can be configured independently.
 * Each call makes a fresh serializer and wraps it in a SavedGameSerializer.
 */
using Vellezo.Dorvevan.Management.Persistence.Data;
using System.IO;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public class FileGameSerializer : GameSerializer
    {
        [SerializeField]
        [Tooltip("Path to append to the usual persistenDataPath")]
        private string saveDir;

        [SerializeField]
        [Tooltip("Save file name")]
        private string fileName;

        [SerializeField]
        [Tooltip("This will create objects that read the file and retrieve serialized data")]
        private LowLevelSerializerFactory fileReaderFactory;

        [SerializeField]
        [Tooltip("This will create objects that write data on a file")]
        private LowLevelSerializerFactory fileWriterFactory;

        /// <summary>
        /// A save counts as present whenever the file exists; its content is not checked.
        /// </summary>
        public override bool HasSavedGame => File.Exists(SaveGameFullPath);

        private string SaveGameFullDir => Path.Combine(Application.persistentDataPath, saveDir);

        private string SaveGameFullPath => Path.Combine(SaveGameFullDir, fileName);

        public override SavedGame Read()
        {
            // A missing file gives null instead of an exception, so callers must handle that case.
            if (HasSavedGame)
            {
                var reader = new SavedGameSerializer(fileReaderFactory.MakeLowLevesSerializer());
                return reader.Read(SaveGameFullPath);
            }

            return null;
        }

        public override void Write(SavedGame gameData)
        {
            // The directory is ensured first, so writing on a fresh install does not fail.
            CreateSaveStructureIfNotExists();

            var writer = new SavedGameSerializer(fileWriterFactory.MakeLowLevesSerializer());
            writer.Write(SaveGameFullPath, gameData);
        }

        public override void Erase()
        {
            if (HasSavedGame)
            {
                // Erase does nothing when no save file exists.
                File.Delete(SaveGameFullPath);
            }
        }

        public override void CreateSaveStructureIfNotExists()
        {
            if (!Directory.Exists(SaveGameFullDir))
            {
                Directory.CreateDirectory(SaveGameFullDir);
            }
        }

        private void OnValidate()
        {
            saveDir = ValidationUtils.EnforceNotEmpty(saveDir);
            fileName = ValidationUtils.EnforceNotEmpty(fileName);

            this.ValidateDefaultPatternScriptableObject(ref fileReaderFactory);
            this.ValidateDefaultPatternScriptableObject(ref fileWriterFactory);
        }
    }
}
