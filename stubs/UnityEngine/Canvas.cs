// Stand-in for the Unity engine: Canvas, CanvasGroup, TextAnchor (UnityEngine) and CanvasScaler and the
// layout groups (UnityEngine.UI); only what the game calls. Nothing is laid out: they keep their values.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperRight = 2,
    }

    public sealed class Canvas : Behaviour
    {
        public float scaleFactor { get; } = 1f;

        public static void ForceUpdateCanvases()
        {
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;

        public bool interactable { get; set; } = true;

        public bool blocksRaycasts { get; set; } = true;
    }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
        public float referencePixelsPerUnit { get; set; } = 100f;
    }

    public abstract class LayoutGroup : MonoBehaviour
    {
        public TextAnchor childAlignment { get; set; }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner
        {
            LowerRight = 3,
        }

        public Corner startCorner { get; set; }

        public int constraintCount { get; set; } = 2;
    }
}
