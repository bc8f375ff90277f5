using System.Reflection;
using UnityEngine;

namespace Vellezo.Dorvevan
{
    /// <summary>
    /// Inspector checks for the components whose every serialized reference must be set.
    /// </summary>
    public static class ValidateHelper
    {
        /// <summary>
        /// Logs an error for each serialized field of the component that holds no reference.
        /// </summary>
        public static void AssertNoNullInFields(Object component)
        {
            FieldInfo[] fields = component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (FieldInfo field in fields)
            {
                bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), true);
                if (!serialized || field.FieldType.IsValueType)
                {
                    continue;
                }

                object value = field.GetValue(component);
                if (value == null || (value is Object unityObject && unityObject == null))
                {
                    Debug.LogError(component.name + ": the field " + field.Name + " of " + component.GetType().Name + " is not set", component);
                }
            }
        }
    }
}
