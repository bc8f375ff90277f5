/*
 * Stores each confirm's "stop showing" flag in PlayerPrefs as an integer under the option name,
 * with 1 meaning stopped and 0 meaning shown.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Confirms
{
    public class PrefConfirmOptionWrapper : ScriptableObject, IConfirmOptionWrapper
    {
        public bool IsConfirmStopped(string stopOptionName)
        {
            if (IsNullOptionName(stopOptionName))
                return false;
            // An option name never saved reads as PlayerPrefs' default 0, so the confirm counts as
            // not stopped.
            return PlayerPrefs.GetInt(stopOptionName) != 0;
        }

        public void StopConfirm(string stopOptionName)
        {
            if (IsNullOptionName(stopOptionName))
                return;
            PlayerPrefs.SetInt(stopOptionName, 1);
        }

        public void EnableConfirm(string stopOptionName)
        {
            if (IsNullOptionName(stopOptionName))
                return;
            PlayerPrefs.SetInt(stopOptionName, 0);
        }

        /// <summary>
        /// Null, empty and whitespace-only names are treated as no option, which makes all three
        /// operations above do nothing.
        /// </summary>
        public bool IsNullOptionName(string stopOptionName)
        {
            return (string.IsNullOrWhiteSpace(stopOptionName));
        }
    }
}
