namespace Vellezo.Dorvevan.Interface.Localization
{
    /// <summary>
    /// Translates localization keys into the current language.
    /// </summary>
    public interface ILocalizer
    {
        string GetCurrentLanguage();

        string LocalizeKey(string key);

        void SetLanguage(string langCode);

        string SetParam(string text, string paramName, string value);

        string SetParam(string text, string paramName, int value);
    }
}
