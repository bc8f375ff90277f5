using UnityEngine;

namespace Vellezo.Dorvevan
{
    /// <summary>
    /// Checks that the OnValidate of the components and assets run on their inspector values.
    /// In the namespace of the whole game, so that every component sees them.
    /// </summary>
    public static class ValidationUtils
    {
        /// <summary>
        /// Warns when a text that must be set is empty.
        /// </summary>
        public static string EnforceNotEmpty(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                Debug.LogWarning("A text field that must be set is empty");
            }
            return value;
        }

        /// <summary>
        /// Warns when a reference that must be set is null.
        /// </summary>
        public static T EnforceNotNull<T>(T value) where T : class
        {
            if (value == null)
            {
                Debug.LogWarning("A " + typeof(T).Name + " field that must be set is null");
            }
            return value;
        }

        /// <summary>
        /// Returns the value raised to the minimum if it's lower.
        /// </summary>
        public static int EnforceNotLessThan(int value, int min)
        {
            return Mathf.Max(value, min);
        }

        /// <summary>
        /// Returns the value clamped between min and max.
        /// </summary>
        public static float EnforceMinMax(float value, float min, float max)
        {
            return Mathf.Clamp(value, min, max);
        }

        /// <summary>
        /// The reference must be set to the object of the Game Management (the persistent object of the first scene).
        /// </summary>
        public static void ValidateRefAsFromGameManagement<T>(this Object owner, ref T reference) where T : Object
        {
            WarnIfMissing(owner, reference, "an object of the Game Management");
        }

        /// <summary>
        /// The reference must be set to the object of the Lull scene.
        /// </summary>
        public static void ValidateRefAsFromLull<T>(this Object owner, ref T reference) where T : Object
        {
            WarnIfMissing(owner, reference, "an object of the Lull");
        }

        /// <summary>
        /// The reference is a component of the same game object: it's taken from there when not set.
        /// </summary>
        public static void ValidateRefAsOnGameObject<T>(this Component owner, ref T reference) where T : Component
        {
            if (reference == null)
            {
                reference = owner.GetComponent<T>();
            }
            WarnIfMissing(owner, reference, "a component of the same game object");
        }

        /// <summary>
        /// The reference must be set to the default asset of its scriptable object type.
        /// </summary>
        public static void ValidateDefaultPatternScriptableObject<T>(this Object owner, ref T reference) where T : ScriptableObject
        {
            WarnIfMissing(owner, reference, "the default " + typeof(T).Name + " asset");
        }

        private static void WarnIfMissing(Object owner, Object reference, string expected)
        {
            if (reference == null)
            {
                Debug.LogWarning(owner.name + ": a reference of " + owner.GetType().Name + " must be set to " + expected, owner);
            }
        }
    }
}
