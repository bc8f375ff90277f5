/*
 * Base asset for factories that each produce a low-level serializer on demand.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public abstract class LowLevelSerializerFactory : ScriptableObject
    {
        public abstract ILowLevelSerializer MakeLowLevesSerializer();
    }
}
