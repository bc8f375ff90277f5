/*
 * Makes a slider stand out only while it is being dragged. The Unity event system calls the drag
 * handlers, which swap the canvas group's alpha between the idle and active values. Awake applies
 * the idle alpha, so the slider starts dimmed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Dorvevan.Combat.UI.Sliders
{
    public class FadingSlider : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {
        [SerializeField]
        private CanvasGroup canvasGroup = null;
        [SerializeField, Range(0, 1), Tooltip("Alpha applied when the slider is not being used")]
        private float minOpacity;
        [SerializeField, Range(0, 1), Tooltip("Alpha applied when the slider is being used")]
        private float maxOpacity;

        public void OnBeginDrag(PointerEventData eventData)
        {
            canvasGroup.alpha = maxOpacity;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            canvasGroup.alpha = minOpacity;
        }

        private void Awake()
        {
            canvasGroup.alpha = minOpacity;
        }
    }
}
