/*
 * Destroys its own game object when the assigned close button is clicked, hooking the button's
 * click event in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// Destroys itself when a close button is pressed
    /// </summary>
    public class DestroyerOnClose : MonoBehaviour
    {
        [SerializeField, Tooltip("The Close button")]
        private Button btnClose;

        private void Awake()
        {
            btnClose.onClick.AddListener(Close);
        }

        private void Close()
        {
            Destroy(gameObject);
        }

        private void OnValidate()
        {
        }
    }
}
