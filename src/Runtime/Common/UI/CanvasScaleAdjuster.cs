/*
 * Keeps a canvas scaler's reference pixels per unit inversely proportional to the canvas scale
 * factor, so their product stays at the value read in Awake. The value is recomputed in Start, and
 * in LateUpdate whenever the scale factor differs from the last one seen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// Adjusts the scale of a Canvas
    /// </summary>
    public class CanvasScaleAdjuster : MonoBehaviour
    {
        [SerializeField, Tooltip("The adjustement will be applied to this canvas")]
        private Canvas canvas;
        [SerializeField, Tooltip("The canvas scaler for the canvas to adjust")]
        private CanvasScaler scaler;

        float initialReferencePPU;
        float lastScaleFactor;

        private void Awake()
        {
            initialReferencePPU = scaler.referencePixelsPerUnit;
        }

        private void Start()
        {
            RefreshReferencePPU();
        }

        private void LateUpdate()
        {
            if (lastScaleFactor != canvas.scaleFactor) RefreshReferencePPU();
        }

        private void RefreshReferencePPU()
        {
            lastScaleFactor = canvas.scaleFactor;
            // Example: an initial value of 100 with a scale factor of 2 gives 50.
            scaler.referencePixelsPerUnit = initialReferencePPU / canvas.scaleFactor;
        }

        private void OnValidate()
        {
        }
    }
}
