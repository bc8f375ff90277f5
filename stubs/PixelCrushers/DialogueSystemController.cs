// Stand-in for the Pixel Crushers Dialogue System: DialogueSystemController, the component that makes its GameObject
// the Dialogue Manager (only what the start calls): DialogueManager sends the conversations' messages to that object.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class DialogueSystemController : MonoBehaviour
    {
        internal static DialogueSystemController instance { get; private set; }

        private void Awake()
        {
            // The Dialogue System's controller keeps the first instance by default; here the
            // latest one replaces it.
            instance = this;
        }
    }
}
