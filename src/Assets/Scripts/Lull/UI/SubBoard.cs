using Vellezo.Dorvevan.Common.RequestHandlers;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.UI
{
    /// <summary>
    /// A board of the lull interface that the player can close.
    /// </summary>
    public class SubBoard : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Button closing this board")]
        private Button btnClose;

        private IActionRequestHandler closeRequestHandler = new PlainActionRequestHandler();

        /// <summary>
        /// Sets who decides whether a request to close this board is carried out.
        /// </summary>
        public void SetCloseRequestHandler(IActionRequestHandler handler)
        {
            closeRequestHandler = handler;
        }

        private void Awake()
        {
            btnClose.onClick.AddListener(RequestClose);
        }

        private void RequestClose()
        {
            closeRequestHandler.Handle(() => gameObject.SetActive(false));
        }
    }
}
