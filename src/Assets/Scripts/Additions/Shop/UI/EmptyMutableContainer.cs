using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
	/// <summary>
	/// Container with a mutable content that can exist or not.
	/// When it's empty it hides some content to show instead.
	/// </summary>
	public class EmptyMutableContainer : MonoBehaviour
	{
		[SerializeField, Tooltip("Element displayed when the slot is empty")]
		private RectTransform displayWhenEmpty;
		[SerializeField]
		private RectTransform containerTransform;

        /// <summary>
        /// Transform of the container
        /// </summary>
        public RectTransform ContainerTransform => containerTransform;

        #region Modifiers
        /// <summary>
        /// Modifies the appearance of the container
        /// </summary>
        /// <param name="isEmpty">Whether the container is empty or not</param>
        public void SetAppearance(bool isEmpty)
        {
            // Only the placeholder is toggled. containerTransform stays active either way, so its
            // content is not hidden by this call.
            displayWhenEmpty.gameObject.SetActive(isEmpty);
        }
        #endregion

        #region Designer assistance
        private void OnValidate()
        {
            
        }
        #endregion
    }
}
