/*
 * Pairs the version string read from a file with a converter that produces the stored payload in
 * the type the caller chooses; both are set once, in the constructor.
 */
namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public class SerializedReadData
    {
        private string version;
        private IReadDataConverter dataConverter;

        public SerializedReadData(string version, IReadDataConverter dataConverter)
        {
            Version = version;
            DataConverter = dataConverter;
        }

        public string Version { get => version; private set => version = value; }
        public IReadDataConverter DataConverter { get => dataConverter; private set => dataConverter = value; }
    }
}
