using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.GameOver.Points
{
    /// <summary>
    /// Handles source of points to be added to the player's total score
    /// </summary>
    public class PointsSource : MonoBehaviour
    {
        /// <summary>
        /// Contains the points from this specific source.
        /// </summary>
        [SerializeField]
        [Tooltip("Contains the points from this specific source.")]
        private Text txtPoints;

        /// <summary>
        /// Controls visual transation of the points to the total score display
        /// </summary>
        [SerializeField]
        [Tooltip("Contains the points from this specific source.")]
        private Animator pointsAnimator;
        [SerializeField]
        [Tooltip("Contains the points from this specific source.")]
        private Animator highlighterAnimator;

        /// <summary>
        /// Hashed once per instance; these must match the trigger names in the animator
        /// controllers.
        /// </summary>
        private int launchHash = Animator.StringToHash("Popup");
        private int highlightHash = Animator.StringToHash("Highlight");

        /// <summary>
        /// Launches the animation to sum the points from this source.
        /// </summary>
        /// <param name="pointsFromThisSource">The points source.</param>
        public void LaunchPoints(int pointsFromThisSource)
        {
            // Text is set before the triggers so the popup shows this value.
            UIHelper.SetText(txtPoints, pointsFromThisSource);
            // highlightHash goes to the highlighter and launchHash to the points animator; both
            // fire together.
            highlighterAnimator.SetTrigger(highlightHash);
            pointsAnimator.SetTrigger(launchHash);
        }

        private void OnValidate()
        {

        }
    }
}
