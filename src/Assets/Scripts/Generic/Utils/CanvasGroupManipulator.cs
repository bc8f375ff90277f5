using UnityEngine;

namespace Vellezo.Dorvevan.Utils
{
    /// <summary>
    /// Shows and hides a panel through its canvas group, without deactivating it.
    /// </summary>
    public static class CanvasGroupManipulator
    {
        public static void Show(this CanvasGroup canvasGroup)
        {
            canvasGroup.alpha = 1f;
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;
        }

        public static void Hide(this CanvasGroup canvasGroup)
        {
            canvasGroup.alpha = 0f;
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
        }
    }
}
