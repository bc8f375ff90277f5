using UnityEngine.Events;

namespace Vellezo.Dorvevan.Management
{
    /// <summary>
    /// Does what must be done when an interlude ends, then calls back.
    /// </summary>
    public interface IInterludeEndProcessor
    {
        /// <summary>
        /// Interlude loads the next scene only once finishCallback is called.
        /// </summary>
        void Process(UnityAction finishCallback);
    }
}
