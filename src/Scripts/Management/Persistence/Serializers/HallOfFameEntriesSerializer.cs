/*
 * Typed wrapper that reads and writes a HallOfFameList through whichever low-level serializer it
 * was given. Reading ignores the stored version and converts the data straight to the list type.
 */
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public class HallOfFameEntriesSerializer
    {
        private ILowLevelSerializer serializer;

        public HallOfFameEntriesSerializer(ILowLevelSerializer serializer)
        {
            this.serializer = serializer;
        }

        public HallOfFameList Read(string gameFullPath)
        {
            return serializer.Read(gameFullPath).DataConverter.ConvertData<HallOfFameList>();
        }

        public void Write(string gameFullPath, HallOfFameList saveData)
        {
            serializer.Write(gameFullPath, saveData);
        }
    }

}
