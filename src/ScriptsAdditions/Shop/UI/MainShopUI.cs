/*
 * Drives the shop window's controls. The search button requests a new shop, then hides the title.
 * It asks for confirmation first when items are already listed and that confirm has not been
 * stopped. The sell button opens a sale screen through ShopHandler. A TurnButtonMonitor ties the
 * search button to the TurnRunner, and Start hands a ShopCloseRequestHandler to the SubBoard. The
 * title is visible only while the shop holds no items, and is refreshed on enable and on each
 * republish.
 */
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Lull.Turns;
using Vellezo.Dorvevan.Lull.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
	/// <summary>
	/// Main UI controller for the shop window
	/// </summary>
	public class MainShopUI : MonoBehaviour
	{
		[SerializeField]
		private Button btnSearch;
		[SerializeField]
		private Button btnSell;
		[SerializeField]
		private Text txtTitle;

		[SerializeField, Space(10f)]
		private ModalConfirmFactory modalConfirmFactory;
		[SerializeField, Tooltip("Search confirm message configuration data")]
		private ConfirmData searchConfirmRequest;
		[SerializeField, Tooltip("Close confirm message configuration data")]
		private ConfirmData closeConfirmRequest;
		[SerializeField, Space(10f)]
		private ShopHandler shopHandler;
		[SerializeField]
		private SubBoard shopSubBoard;

		[SerializeField, Space(10f)]
		private TurnRunner turnRunner;

		private TurnButtonMonitor turnButtonMonitor;

		#region Unity methods
		private void Awake()
		{
			SetBeforeSearchTitle();
			btnSearch.onClick.AddListener(GenerateShopRequest);
			// Runs right after GenerateShopRequest, so the title is hidden on click even while a
			// confirm is still open.
			btnSearch.onClick.AddListener(SetAfterSearchTitle);

			btnSell.onClick.AddListener(shopHandler.GoToSell);

			turnButtonMonitor = new TurnButtonMonitor(turnRunner, btnSearch);
			turnButtonMonitor.StartMonitoring();
			shopHandler.ShopRepublished += ShopHandler_ShopRepublished;
		}

        private void OnEnable()
        {
			RefreshTitle();
        }

        /// <summary>
        /// Built in Start, after every Awake has run, so the serialized ShopHandler and SubBoard
        /// are initialized by then.
        /// </summary>
        private void Start()
		{
			var shopCloseRequestHandler = new ShopCloseRequestHandler(shopHandler, modalConfirmFactory, closeConfirmRequest);
			shopSubBoard.SetCloseRequestHandler(shopCloseRequestHandler);
		}

        private void OnDestroy()
        {
            shopHandler.ShopRepublished -= ShopHandler_ShopRepublished;
        }
        #endregion

        #region Event handlers
        private void ShopHandler_ShopRepublished(object sender, System.EventArgs e)
        {
			RefreshTitle();
        }
        #endregion

        #region Private methods
        private void RefreshTitle()
		{
            if (!shopHandler.HasItems)
            {
                SetBeforeSearchTitle();
            }
            else
            {
                SetAfterSearchTitle();
            }
        }

        private void SetBeforeSearchTitle()
        {
			txtTitle.gameObject.SetActive(true);
        }

        private void SetAfterSearchTitle()
        {
			txtTitle.gameObject.SetActive(false);
        }

        private void GenerateShopRequest()
        {
            // An empty shop generates at once. A listed shop with an active confirm opens a modal,
            // and only its OK button generates. A listed shop whose confirm is stopped generates
            // at once.
            if (shopHandler.HasItems && !modalConfirmFactory.IsConfirmStopped(searchConfirmRequest))
            {
                var confirm = new ConfirmInitializer(searchConfirmRequest)
                {
                    OkAction = shopHandler.RequestGenerateShop
                };
                modalConfirmFactory.MakeModalConfirm(confirm);
            }
            else
            {
                shopHandler.RequestGenerateShop();
            }
        }
        #endregion

        #region Designer assistance
        private void OnValidate()
		{
			
		}
        #endregion
    }
}
