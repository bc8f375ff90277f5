using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Dorvevan.Foraging.View
{
    /// <summary>
    /// This class is used to allow the user to specially move the camera
    /// </summary>
    public class MapCameraPan : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IMapCameraPan
    {
        /// <summary>
        /// Speed at which the camera pans
        /// </summary>
        [SerializeField]
        private float panSpeed;

        /// <summary>
        /// The map all parts of the camera must adhere to
        /// </summary>
        [SerializeField]
        private Map map;

        private float rightBound;
        private float leftBound;
        private float topBound;
        private float bottomBound;

        private Camera mainCamera;

        /// <summary>
        /// Occurs when the camera pan starts
        /// </summary>
        public event EventHandler StartPanning;

        /// <summary>
        /// Occurs when the camera pan stops
        /// </summary>
        public event EventHandler StopPanning;

        private void Awake()
        {
            mainCamera = Camera.main;
        }

        /// <summary>
        /// Bounds are read in Start, after every Awake has run.
        /// </summary>
        private void Start()
        {
            // The map is centered on the origin: width 40 gives −20 to 20.
            leftBound = -map.Width / 2f;
            rightBound = map.Width / 2f;

            bottomBound = -map.Height / 2f;
            topBound = map.Height / 2f;

            Debug.Log("lb:" + leftBound + " rb:" + rightBound + " bb:" + bottomBound + " tb:" + topBound);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // The null checks let dragging work with no listeners.
            if (StartPanning == null)
            {
                return;
            }
            StartPanning(this, null);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (StopPanning == null)
            {
                return;
            }
            StopPanning(this, null);
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Delta is negated so the view moves with the pointer.
            MoveCamera(-eventData.delta);
        }

        private void MoveCamera(Vector2 movement)
        {
            // delta is in screen pixels, and panSpeed converts it to world units. Translate moves
            // along the camera's own axes.
            mainCamera.transform.Translate(movement.x * panSpeed,
            movement.y * panSpeed,
            0);

            // Clamped after every drag step, so the camera position never stays outside the
            // bounds.
            CameraConstraint();
        }

        /// <summary>
        /// Constraints the camera to prevent it passing through the set map
        /// </summary>
        private void CameraConstraint()
        {
            Vector3 cameraPositionConstraint = mainCamera.transform.position;

            cameraPositionConstraint.x = Mathf.Clamp(cameraPositionConstraint.x, leftBound, rightBound);
            cameraPositionConstraint.y = Mathf.Clamp(cameraPositionConstraint.y, bottomBound, topBound);

            mainCamera.transform.position = cameraPositionConstraint;
        }
    }
}
