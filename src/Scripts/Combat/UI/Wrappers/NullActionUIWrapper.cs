/*
 * Stands in for a wrapper that does nothing: handlers added to CommandLaunch are discarded, so no
 * command is ever raised, and preview and destroy calls are ignored.
 */
using System;
using Vellezo.Dorvevan.Combat.Actions.Commands;
using Vellezo.Dorvevan.Combat.Actions.Input;
using Vellezo.Dorvevan.Combat.CustomEvents;

namespace Vellezo.Dorvevan.Combat.UI.Wrappers
{
    public class NullActionUIWrapper : IUIWrapper
    {
        public event EventHandler<CommandEventArgs> CommandLaunch { add { } remove { } }

        public void DestroyControl()
        {
        }

        public void PreviewCommand(ActionAim aim)
        {
        }
    }
}
