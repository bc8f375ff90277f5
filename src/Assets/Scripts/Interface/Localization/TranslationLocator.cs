/*
 * Static holder for the active ILocalizer; Translator is null until Provide is called, and each
 * later Provide replaces it for all callers.
 */
namespace Vellezo.Dorvevan.Interface.Localization
{
    internal static class TranslationLocator
    {
        private static ILocalizer translator;

        public static ILocalizer Translator => translator;

        internal static void Provide(ILocalizer localizer)
        {
            translator = localizer;
        }
    }
}
