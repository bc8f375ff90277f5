/*
 * Base for estimate widgets: the title is set once, then estimate values are pushed in.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Texts
{
    public abstract class ActionEstimate : MonoBehaviour
    {
        public abstract void InitTitle(string title);
        public abstract void SetEstimate(float estimate);
    }
}
