namespace Vellezo.Dorvevan.Utils
{
    public static class LocalizationUtils
    {
        /// <summary>
        /// Replaces every occurrence of the placeholder [paramName] in the text with the value.
        /// </summary>
        public static string SetParam(this string text, string paramName, string value)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return text.Replace("[" + paramName + "]", value);
        }

        public static string SetParam(this string text, string paramName, int value)
        {
            return text.SetParam(paramName, value.ToString());
        }
    }
}
