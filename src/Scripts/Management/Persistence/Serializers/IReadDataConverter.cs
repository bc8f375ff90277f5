namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    /// <summary>
    /// Converts the data read by a low level serializer into the requested type.
    /// </summary>
    public interface IReadDataConverter
    {
        T ConvertData<T>();
    }
}
