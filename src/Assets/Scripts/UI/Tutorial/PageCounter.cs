/*
 * Writes the current page and the page total into two separate text fields; each setter touches
 * only its own field, so either value can change without the other.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Tutorial
{
    /// <summary>
    /// Shows the current page and the total number of pages
    /// </summary>
    public class PageCounter : MonoBehaviour
    {
        [SerializeField, Tooltip("Text holding the current page number")]
        private Text txtCurrentPage;

        [SerializeField, Tooltip("Text holding the total number of pages")]
        private Text txtTotalPages;

        public void SetTotalPages(int totalPages)
        {
            txtTotalPages.text = totalPages.ToString();
        }

        public void SetCurrentPage(int currentPage)
        {
            // The number is written as given, with no check against the total.
            txtCurrentPage.text = currentPage.ToString();
        }
    }
}
