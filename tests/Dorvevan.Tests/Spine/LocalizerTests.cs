/*
 * Tests of DsLocalizer over a TextTable with the single field MSG_LOSS in English and Italian: key
 * lookup in the current language, filling of [NAME] placeholders, and keys that have no entry.
 */
using System.Collections.Generic;
using PixelCrushers;
using UnityEngine;
using Vellezo.Dorvevan.Interface.Localization;
using Xunit;

namespace Dorvevan.Tests.Spine
{
    public class LocalizerTests
    {
        private static DsLocalizer MakeLocalizer()
        {
            // The texts are in the same order as the table's languages, "en" then "it".
            var field = new TextTable.Field { fieldName = "MSG_LOSS", texts = new List<string> { "Loses [PERC] and [PERC2]", "Perde [PERC] e [PERC2]" } };
            var table = ScriptableObject.CreateInstance<TextTable>()
                .Set("languages", new List<string> { "en", "it" })
                .Set("fields", new List<TextTable.Field> { field });
            return new GameObject().AddComponent<DsLocalizer>().Set("localizedText", table);
        }

        [Theory]
        [InlineData("en", "Loses 25% and 30")]
        [InlineData("it", "Perde 25% e 30")]
        public void LocalizesKeyInCurrentLanguageAndFillsParams(string language, string expected)
        {
            ILocalizer localizer = MakeLocalizer();
            string previous = localizer.GetCurrentLanguage();
            localizer.SetLanguage(language);

            string text = localizer.LocalizeKey("MSG_LOSS");
            // "[PERC]" is not a substring of "[PERC2]" because of the closing bracket, so this
            // call leaves [PERC2] for the next one.
            text = localizer.SetParam(text, "PERC", "25%");
            text = localizer.SetParam(text, "PERC2", 30);
            // The language is restored before the assert, so a failing comparison still leaves it
            // as it was.
            localizer.SetLanguage(previous);

            Assert.Equal(expected, text);
        }

        [Fact]
        public void UnknownKeyStaysAsIs()
        {
            ILocalizer localizer = MakeLocalizer();

            // A key missing from the table comes back unchanged.
            Assert.Equal("MSG_UNKNOWN", localizer.LocalizeKey("MSG_UNKNOWN"));
        }
    }
}
