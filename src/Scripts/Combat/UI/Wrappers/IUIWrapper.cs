using System;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Actions.Input;

namespace Vellezo.Dorvevan.Combat.UI.Wrappers
{
    /// <summary>
    /// Binds an action type to its controls in the combat UI.
    /// </summary>
    public interface IUIWrapper
    {
        event EventHandler<CommandEventArgs> CommandLaunch;

        void DestroyControl();

        void PreviewCommand(ActionAim aim);
    }
}
