namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    /// <summary>
    /// Reads and writes an object on a file, in a given format.
    /// </summary>
    public interface ILowLevelSerializer
    {
        SerializedReadData Read(string pathToRead);
        void Write(string pathToWrite, object objToWrite);
    }
}
