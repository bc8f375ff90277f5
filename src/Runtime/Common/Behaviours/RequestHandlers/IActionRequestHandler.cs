using UnityEngine.Events;

namespace Vellezo.Dorvevan.Common.RequestHandlers
{
    /// <summary>
    /// Handles a request to perform an action, deciding whether and when to perform it.
    /// </summary>
    public interface IActionRequestHandler
    {
        void Handle(UnityAction action);
    }
}
