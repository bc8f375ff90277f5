/*
 * Asset that pairs a KeyCode with the symbol shown for it, created from the
 * Dorvevan/Interface/Hotkey asset menu; the editor check only requires the symbol.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Interface.UInput
{
    [CreateAssetMenu(fileName = "Hotkey", menuName = "Dorvevan/Interface/Hotkey")]
    public class Hotkey : ScriptableObject
    {
        [SerializeField]
        private KeyCode associatedKeyCode = default;

        [SerializeField]
        private string symbol = default;

        public KeyCode AssociatedKeyCode => associatedKeyCode;

        public string Symbol => symbol;

        private void OnValidate()
        {
            Utils.UIHelper.Validate(symbol, nameof(symbol), this);
        }
    }
}
