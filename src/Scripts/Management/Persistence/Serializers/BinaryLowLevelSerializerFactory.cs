/*
 * Creates a new BinaryLowLevelSerializer on every call and acts as a pluggable serializer factory
 * asset.
 */
namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public class BinaryLowLevelSerializerFactory : LowLevelSerializerFactory
    {
        public override ILowLevelSerializer MakeLowLevesSerializer()
        {
            return new BinaryLowLevelSerializer();
        }
    }
}
