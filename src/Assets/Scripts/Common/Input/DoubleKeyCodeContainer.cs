/*
 * Key binding that treats two key codes as one input. A press or release counts if either key
 * changes state this frame, and the display name is whatever string was supplied, not one derived
 * from the codes.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Input
{
    public class DoubleKeyCodeContainer : IKeyCodeContainer
    {
        private KeyCode primaryKeyCode;
        private KeyCode secondaryKeyCode;
        private string keysName;

        public DoubleKeyCodeContainer(KeyCode primaryKeyCode, KeyCode secondaryKeyCode, string keysName)
        {
            this.primaryKeyCode = primaryKeyCode;
            this.secondaryKeyCode = secondaryKeyCode;
            this.keysName = keysName;
        }

        public string GetKeyName()
        {
            return keysName;
        }

        public void SetKeyName(string keyName)
        {
            this.keysName = keyName;
        }

        /// <summary>
        /// Pressing both keys in the same frame still yields a single true. GetKeyDown is true only
        /// in the frame the key goes down.
        /// </summary>
        public bool IsKeyDown()
        {
            return UnityEngine.Input.GetKeyDown(primaryKeyCode) || UnityEngine.Input.GetKeyDown(secondaryKeyCode);
        }

        public bool IsKeyUp()
        {
            return UnityEngine.Input.GetKeyUp(primaryKeyCode) || UnityEngine.Input.GetKeyUp(secondaryKeyCode);
        }
    }
}
