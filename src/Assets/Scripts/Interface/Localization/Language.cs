/*
 * Serializable pair of a language code and its display name, set in the inspector;
 * LocalizationSelectionDropdown shows the names and applies the codes.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Interface.Localization
{
    [Serializable]
    public class Language
    {
        [SerializeField]
        private string code = default;

        [SerializeField]
        private string name = default;

        public string Code => code;
        public string Name => name;
    }
}
