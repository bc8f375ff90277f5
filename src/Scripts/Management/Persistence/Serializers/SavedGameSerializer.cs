/*
 * Typed wrapper around a low-level serializer for SavedGame data: Write passes the object straight
 * through, and Read discards the stored version and converts the payload to SavedGame.
 */
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public class SavedGameSerializer
    {
        private ILowLevelSerializer serializer;

        public SavedGameSerializer(ILowLevelSerializer serializer)
        {
            this.serializer = serializer;
        }

        public SavedGame Read(string gameFullPath)
        {
            return serializer.Read(gameFullPath).DataConverter.ConvertData<SavedGame>();
        }

        public void Write(string gameFullPath, SavedGame saveData)
        {
            serializer.Write(gameFullPath, saveData);
        }
    }

}
