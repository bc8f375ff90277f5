/*
 * On touch-capable devices, turns a drag over this UI element into one grid move for the
 * ForagingMover and tints an image as feedback; on other devices the object deactivates itself in
 * Awake. Drag deltas that pass dragResistance on either axis are summed from the start to the end
 * of the drag. The direction of that sum goes to OrderMove when the drag ends. At startup the
 * highlight image pulses between its initial color and highlightColor; pointer down and up fade it
 * to the interaction and active colors.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Foraging.Movement
{
    /// <summary>
    /// Controls touch screen interactions to interact with <see cref="ForagingMover"/>.
    /// </summary>
    public class TouchMover : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        [SerializeField]
        private ForagingMover mover;

        [SerializeField]
        private float dragResistance;

        [Space(10)]
        [SerializeField]
        private Color highlightColor;
        [SerializeField]
        private float highlightDuration;

        [Space(5)]
        [SerializeField]
        private Color active;
        [Space(5)]
        [SerializeField]
        private Color interaction;

        [Space(5)]
        [SerializeField]
        private Image highlightImage;

        private Vector2 dragSum;

        private void Awake()
        {
            if (Input.touchSupported)
            {
                Init();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        private void Init()
        {
            StartCoroutine(HighlightingAnimation());
            dragSum = Vector2.zero;
        }

        private IEnumerator HighlightingAnimation()
        {
            Color initialColor = highlightImage.color;

            // Five round trips, each lasting two highlightDuration periods, so the startup pulse
            // runs for about ten highlightDuration periods.
            for (int i = 0; i < 5; i++)
            {
                yield return StartCoroutine(Highlight(initialColor, highlightColor));
                yield return StartCoroutine(Highlight(highlightColor, initialColor));
            }
        }

        private IEnumerator Highlight(Color initialColor, Color destinationColor)
        {
            float elapsedTime = 0;

            // With highlightDuration 0.5 and 0.25 seconds elapsed, the color is halfway. On the
            // last frame the ratio can exceed 1, and Color.Lerp clamps it.
            while (elapsedTime <= highlightDuration)
            {
                elapsedTime += Time.deltaTime;
                highlightImage.color = Color.Lerp(initialColor, destinationColor, elapsedTime / highlightDuration);
                yield return null;
            }

            // Sets the exact destination color, whatever ratio the last frame reached.
            highlightImage.color = Color.Lerp(initialColor, destinationColor, 1);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Fades from the current color, so a press during a fade starts from wherever the tint
            // is.
            StartCoroutine(Highlight(highlightImage.color, interaction));
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            StartCoroutine(Highlight(highlightImage.color, active));
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // Each drag starts from a zero sum, so only this gesture's movement counts.
            dragSum = Vector2.zero;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            // A sum of (30, -80) normalizes to about (0.35, -0.94), which rounds to (0, -1), a
            // move down. A roughly equal sum such as (50, 50) rounds to (1, 1), which the mover
            // rejects as diagonal. If no frame passed the threshold, OrderMove receives (0, 0).
            mover.OrderMove(Mathf.RoundToInt(dragSum.normalized.x), Mathf.RoundToInt(dragSum.normalized.y));
        }

        public void OnDrag(PointerEventData eventData)
        {
            bool isEnoughX = IsDragAxisEnough(eventData.delta.x);
            bool isEnoughY = IsDragAxisEnough(eventData.delta.y);

            // Frames below the threshold on both axes are dropped entirely, so slow drags add
            // nothing to the sum.
            if (isEnoughX || isEnoughY)
            {
                dragSum += eventData.delta;
            }
        }

        private bool IsDragAxisEnough(float axisDrag)
        {
            if (Mathf.Abs(axisDrag) > dragResistance)
            {
                return true;
            }
            return false;
        }
    }
}
