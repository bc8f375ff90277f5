/*
 * Shows the player's current wealth as text and keeps it current by listening to the money pouch's
 * WealthChanged event. The pouch is fetched through PlayerLocator on every use rather than cached,
 * so Awake and OnDestroy each look up the player again.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Inventory;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
	/// <summary>
	/// Display for the player's held money
	/// </summary>
	public class MoneyDisplay : MonoBehaviour
	{
		[SerializeField]
		private Text txtCurrentMoney;

        #region Unity methods
        private void Awake()
        {
			// The text is filled before subscribing, so it is correct even before the first
			// WealthChanged arrives.
			UpdateMoney();
			GetMoneyPouch().WealthChanged += Money_WealthChanged;
        }

        private void OnDestroy()
        {
            GetMoneyPouch().WealthChanged -= Money_WealthChanged;
        }
        #endregion


        #region Event handlers
        private void Money_WealthChanged(object sender, EventArgs e)
        {
            UpdateMoney();
        }
        #endregion

        #region Private methods
        private void UpdateMoney()
        {
			// Wealth is shown with its default ToString formatting.
			txtCurrentMoney.text = GetMoneyPouch().Wealth.ToString();
        }

        private MoneyPouch GetMoneyPouch()
        {
			return PlayerLocator.GetPlayer().Money;
        }
        #endregion

        #region Designer assistance
        private void OnValidate()
        {
            
        }
        #endregion
    }
}
