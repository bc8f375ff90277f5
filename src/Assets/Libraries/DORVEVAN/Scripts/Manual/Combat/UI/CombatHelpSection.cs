/*
 * A help page that takes the place of the page it was opened from. Opening it hides the back page,
 * and closing it, including through its own close button, brings that page back.
 */
using Vellezo.Dorvevan.Common;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Tooltip used to keep a general overview of the combat actions.
    /// </summary>
    public class CombatHelpSection : MonoBehaviour, IHelpPage
    {
        [SerializeField] private Button btnClose;

        /// <summary>
        /// This is optional. When it is null, Open and Close only toggle this object's visibility.
        /// </summary>
        private IHelpPage backToPage;

        public void Open()
        {
            ChangeState(true);
            if (backToPage == null)
                return;

            backToPage.Close();
        }

        public void Close()
        {
            ChangeState(false);
            if (backToPage == null)
                return;

            backToPage.Open();
        }

        public void SetBackPage(IHelpPage backPage)
        {
            backToPage = backPage;
        }

        private void Awake()
        {
            // The close button is wired once in Awake, so it routes through Close and restores the
            // back page.
            btnClose.onClick.AddListener(Close);
        }

        private void ChangeState(bool enable)
        {
            gameObject.SetActive(enable);
        }

        private void OnValidate()
        {
        }
    }
}
