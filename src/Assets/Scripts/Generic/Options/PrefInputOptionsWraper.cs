using UnityEngine;

namespace Vellezo.Dorvevan.Options 
{
    /// <summary>
    /// Wrapper to access and/or modify the input options using the internal
    /// user preferences framework provided by Unity.
    /// </summary>
    public static class PrefInputOptionsWrapper
    {
        /// <summary>
        /// Saved choices are stored under this key. Renaming it makes existing players fall back to
        /// the default.
        /// </summary>
        private static readonly string FORCE_KEYBOARD_OPTION_NAME = "input.forcekeyboard";

        /// <summary>
        /// It checks whether the players always wants to use the keyboard instead
        /// of touchscreen.
        /// </summary>
        public static bool IsForceKeyboardEnabled() {
            // When the key is missing this reports false without writing it, so the touchscreen
            // stays the default.
            if ( ! PlayerPrefs.HasKey(FORCE_KEYBOARD_OPTION_NAME) ) {
                return false;
            }
            return PlayerPrefs.GetInt(FORCE_KEYBOARD_OPTION_NAME) != 0;
        }

        /// <summary>
        /// Enable the Force Keyboard option.
        /// </summary>
        public static void EnableForceKey() {
            PlayerPrefs.SetInt(FORCE_KEYBOARD_OPTION_NAME, 1);
        }

        /// <summary>
        /// Disable the Force Keyboard option.
        /// </summary>
        public static void DisableForceKey() {
            PlayerPrefs.SetInt(FORCE_KEYBOARD_OPTION_NAME, 0);
        }
    }
}
