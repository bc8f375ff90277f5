using UnityEngine.Events;

namespace Vellezo.Dorvevan.Common.RequestHandlers
{
    /// <summary>
    /// An Action Request Handler that does not request permissions and performs the action as soon as the request is handled
    /// </summary>
    public class PlainActionRequestHandler : IActionRequestHandler
    {
        /// <summary>
        /// Runs the action at once; a null action throws.
        /// </summary>
        public void Handle(UnityAction action)
        {
            action.Invoke();
        }
    }
}
