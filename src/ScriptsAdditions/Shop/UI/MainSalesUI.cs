/*
 * Wires the sales window's two buttons in Awake: Close calls the SalesHandler's Close, and Help
 * displays the configured help alerts.
 */
using Vellezo.Dorvevan.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    /// <summary>
    /// Main UI controller for the sales window
    /// </summary>
    public class MainSalesUI : MonoBehaviour
    {
        [SerializeField]
        private SalesHandler salesHandler;
        [SerializeField]
        private Button btnClose;
        [SerializeField]
        private Button btnHelp;
        [SerializeField]
        private AlertSet helpAlerts;

        #region Unity methods
        private void Awake()
        {
            btnClose.onClick.AddListener(salesHandler.Close);
            btnHelp.onClick.AddListener(helpAlerts.DisplayMessages);
        }
        #endregion


        #region Designer assistance
        private void OnValidate()
        {
            
        }
        #endregion
    }
}
