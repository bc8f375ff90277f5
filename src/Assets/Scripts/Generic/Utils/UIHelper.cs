using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Utils
{
    public static class UIHelper
    {
        public static void SetText(Text txtComponent, int value)
        {
            txtComponent.text = value.ToString();
        }

        /// <summary>
        /// Encloses the text in a rich text color tag.
        /// </summary>
        public static string RichTextEncloseColorTag(string text, Color color)
        {
            return "<color=#" + ToHex(color.r) + ToHex(color.g) + ToHex(color.b) + ToHex(color.a) + ">" + text + "</color>";
        }

        public static string RichTextEncloseColorTag(int value, Color color)
        {
            return RichTextEncloseColorTag(value.ToString(), color);
        }

        private static string ToHex(float channel)
        {
            return Mathf.RoundToInt(channel * 255).ToString("X2");
        }

        /// <summary>
        /// Warns in the console when a field that must be set in the inspector is empty.
        /// </summary>
        public static void Validate(object field, string fieldName, Object context)
        {
            if (field == null || (field is Object unityObject && unityObject == null))
            {
                Debug.LogWarning(fieldName + " is not set in " + context.name, context);
            }
        }
    }
}
