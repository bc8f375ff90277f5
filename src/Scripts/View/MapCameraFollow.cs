using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.View
{
    /// <summary>
    /// Camera that follows the current main playable character (the object <code>followed</code>)
    /// <remarks>Unity LateUpdate</remarks>
    /// </summary>
    [RequireComponent(typeof(IMapCameraPan))]
    public class MapCameraFollow : MonoBehaviour
    {
        /// <summary>
        /// Speed at which the camera follows the object. Controls smooth time of <code>Vector3.SmoothDamp()</code>
        /// </summary>
        [SerializeField]
        private float followSpeed;

        /// <summary>
        /// When the square distance from the followed object is equal or smaller 
        /// than this value, the camera won't follow
        /// </summary>
        [SerializeField]
        [Tooltip("When the square distance from the followed object is equal or smaller than this value, the camera won't follow")]
        private float tolerance;

        /// <summary>
        /// The object that will be followed. 
        /// </summary>
        [SerializeField]
        [Tooltip("Target to follow")]
        private Transform followed;

        /// <summary>
        /// Camera braking system. Camera will stop following when pan starts.
        /// </summary>
        private IMapCameraPan cameraPan;

        private Camera currentCam;
        private bool following;
        private Vector2 follower;
        private Vector2 followCurrentVelocity;

        private void Awake()
        {
            currentCam = Camera.main;
            // Camera starts at the origin on x and y; z keeps its depth.
            currentCam.transform.position = new Vector3(0, 0, currentCam.transform.position.z);

            following = true;
            followCurrentVelocity = Vector2.zero;

            cameraPan = GetComponent<IMapCameraPan>();
        }

        private void OnEnable()
        {
            cameraPan.StartPanning += CameraPan_StartPanning;
            cameraPan.StopPanning += CameraPan_StopPanning;

            // Resynced so following resumes from where the camera is.
            follower = currentCam.transform.position;
        }

        private void OnDisable()
        {
            cameraPan.StartPanning -= CameraPan_StartPanning;
            cameraPan.StopPanning -= CameraPan_StopPanning;
        }

        private void CameraPan_StopPanning(object sender, EventArgs e)
        {
            // Panning moved the camera, so the follower starts from its new position instead of
            // jumping back.
            follower = currentCam.transform.position;
            following = true;
        }

        private void CameraPan_StartPanning(object sender, EventArgs e)
        {
            following = false;
        }

        private void LateUpdate()
        {
            // No following while time is paused.
            if (following && Time.timeScale > 0)
            {
                Vector2 followed = this.followed.position;

                // tolerance is a squared distance: 0.25 stops within 0.5 units.
                if (Vector2.SqrMagnitude(follower - followed) <= tolerance)
                {
                    // Velocity is cleared so the next follow starts from rest.
                    if (followCurrentVelocity != Vector2.zero)
                    {
                        followCurrentVelocity = Vector2.zero;
                    }
                    return;
                }

                // follower keeps the unrounded position; feeding the rounded camera position back
                // would lose sub-pixel progress.
                follower = Vector2.SmoothDamp(follower, followed, ref followCurrentVelocity, followSpeed, float.PositiveInfinity, Time.deltaTime);
                
                Vector2 follower2PixelPerfect = new Vector2(RoundToNearestPixel(follower.x, currentCam),
                RoundToNearestPixel(follower.y,currentCam));

                currentCam.transform.position = new Vector3(follower2PixelPerfect.x,
                    follower2PixelPerfect.y, 
                    currentCam.transform.position.z);
            }
        }

        private float RoundToNearestPixel(float unityUnits, Camera viewingCamera)
        {
            // Pixels per unit is Screen.height / (2 × orthographicSize). With 1080 and 5.4 that is
            // 100, so 1.234 becomes 1.23.
            float valueInPixels = Screen.height / (viewingCamera.orthographicSize * 2) * unityUnits;
            valueInPixels = Mathf.Round(valueInPixels);
            return valueInPixels / (Screen.height / (viewingCamera.orthographicSize * 2));
        }

        private void OnValidate()
        {

        }
    }
}
