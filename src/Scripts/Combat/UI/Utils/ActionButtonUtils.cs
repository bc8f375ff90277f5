/*
 * Creates action buttons under a parent and labels them; on devices that are not using touch, each
 * button's hotkey is also bound to the given input listener.
 */
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Utils
{
    public static class ActionButtonUtils
    {
        public static ActionButton MakeButton(Transform parent, ActionButton btnPrefab, InputListener listener, Hotkey buttonHotkey, string label)
        {
            ActionButton btn = Object.Instantiate(btnPrefab, parent);
            btn.SetLabel(label);
            if (!DeviceInteraction.UsingTouch())
            {
                btn.AddHotkeyTrigger(listener, buttonHotkey);
            }
            return btn;
        }

        public static ActionButton MakeButtonFirst(Transform parent, ActionButton btnPrefab, InputListener listener, Hotkey buttonHotkey, string label)
        {
            ActionButton btn = MakeButton(parent, btnPrefab, listener, buttonHotkey, label);
            // Each new button moves to first sibling, which reverses creation order: making A,
            // then B, then C leaves C, B, A under the parent.
            btn.transform.SetAsFirstSibling();
            return btn;
        }
    }
}
