// Stand-in for the Pixel Crushers common library: TextTable, texts by field and language (only what the game calls).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PixelCrushers
{
    public class TextTable : ScriptableObject
    {
        [Serializable]
        public class Field
        {
            public string fieldName;

            [Tooltip("One text a language, in the order of the table's languages")]
            public List<string> texts = new List<string>();
        }

        [SerializeField, Tooltip("The first is the default language")]
        private List<string> languages = new List<string>();

        [SerializeField]
        private List<Field> fields = new List<Field>();

        /// <summary>The field's text in the language, else in the default language, else the field's name.</summary>
        public string GetFieldTextForLanguage(string fieldName, string language)
        {
            var field = fields.Find(f => f.fieldName == fieldName);
            if (field == null)
            {
                return fieldName;
            }
            var index = Math.Max(0, languages.IndexOf(language));
            var text = index < field.texts.Count ? field.texts[index] : null;
            return string.IsNullOrEmpty(text) && field.texts.Count > 0 ? field.texts[0] : text ?? fieldName;
        }
    }
}
