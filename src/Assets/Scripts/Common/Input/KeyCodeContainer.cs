/*
 * Single-key binding whose display name defaults to the key code's enum name until a custom name
 * is set.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Input
{
    public class KeyCodeContainer : IKeyCodeContainer
    {
        private KeyCode keyCode;
        private string keyName;

        public KeyCodeContainer(KeyCode keyCode)
        {
            this.keyCode = keyCode;
        }

        /// <summary>
        /// A null or empty custom name falls back to the enum text, e.g. KeyCode.Space shows as
        /// "Space", so SetKeyName with an empty string restores the default.
        /// </summary>
        public string GetKeyName()
        {
            if (string.IsNullOrEmpty(keyName))
            {
                return keyCode.ToString();
            }
            return keyName;
        }

        public bool IsKeyDown()
        {
            return UnityEngine.Input.GetKeyDown(keyCode);
        }

        public bool IsKeyUp()
        {
            return UnityEngine.Input.GetKeyUp(keyCode);
        }

        public void SetKeyName(string keyName)
        {
            this.keyName = keyName;
        }
    }
}
