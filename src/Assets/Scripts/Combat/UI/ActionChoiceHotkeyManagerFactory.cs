/*
 * Picks the hotkey manager for the device: touch input gets NullActionChoiceHotkeyManager, and
 * other input gets the manager that toggles every button's hotkey.
 */
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI
{
    public class ActionChoiceHotkeyManagerFactory : MonoBehaviour
    {
        public IActionChoiceHotkeyManager MakeHotkeyManager()
        {
            if (DeviceInteraction.UsingTouch())
            {
                return new NullActionChoiceHotkeyManager();
            }
            else
            {
                return new ActionChoiceHotkeyManager();
            }
        }
    }
}
