/*
 * Creates a new JsonLowLevelSerializer on every call and passes on the inspector's pretty-print
 * setting for written files.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public class JsonLowLevelSerializerFactory : LowLevelSerializerFactory
    {
        [SerializeField]
        private bool prettyPrint;

        public override ILowLevelSerializer MakeLowLevesSerializer()
        {
            return new JsonLowLevelSerializer(prettyPrint);
        }
    }
}
