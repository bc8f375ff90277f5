/*
 * ILocalizer that performs no translation: keys come back unchanged, the language is an empty
 * string and SetLanguage does nothing. SetParam still substitutes parameters through the
 * LocalizationUtils extensions.
 */
using static Vellezo.Dorvevan.Utils.LocalizationUtils;
namespace Vellezo.Dorvevan.Interface.Localization
{
    public class NullLocalizer : ILocalizer
    {
        public string GetCurrentLanguage()
        {
            return string.Empty;
        }

        public string LocalizeKey(string key)
        {
            return key;
        }

        public void SetLanguage(string langCode)
        {
            return;
        }

        public string SetParam(string text, string paramName, string value)
        {
            return text.SetParam(paramName, value);
        }

        public string SetParam(string text, string paramName, int value)
        {
            return text.SetParam(paramName, value);
        }
    }
}
