/*
 * Ends an interlude with no extra step by invoking the finish callback at once.
 */
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Management
{
    public class PlainInterludeEndProcessor : IInterludeEndProcessor
    {
        public void Process(UnityAction finishCallback)
        {
            finishCallback();
        }
    }
}
