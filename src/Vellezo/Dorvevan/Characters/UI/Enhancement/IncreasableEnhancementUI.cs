/*
 * One row with increase and decrease buttons over an IIncreasableEnhancement. Awake wires the
 * buttons and disables both when no enhancement has been given yet. Init stores the enhancement
 * and refreshes the cost, the value and both buttons. Each click changes the enhancement and
 * refreshes the whole row, while a change in available points re-checks only the increase button.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public class IncreasableEnhancementUI : MonoBehaviour, IEnhancementUI
    {
        #region UI
        [SerializeField]
        private Text txtCost;

        [SerializeField]
        private Text txtEnhancedValue;

        [SerializeField]
        private Button btnIncrease;

        [SerializeField]
        private Button btnDecrease;
        #endregion

        private IIncreasableEnhancement enhancement;

        /// <summary>
        /// Normally runs before a container calls Init, so both buttons stay disabled until Init
        /// refreshes them; if Init ran first, the buttons keep the state Init gave them.
        /// </summary>
        private void Awake()
        {
            if (enhancement == null)
            {
                btnIncrease.interactable = false;
                btnDecrease.interactable = false;
            }

            btnIncrease.onClick.AddListener(RequestIncrease);
            btnDecrease.onClick.AddListener(RequestDecrease);
        }

        public void Init(IIncreasableEnhancement enhancementHandler)
        {
            enhancement = enhancementHandler;
            Refresh();
        }

        /// <summary>
        /// Called after points change elsewhere; only increase availability is re-checked here.
        /// </summary>
        public void PointsAvailableChanged()
        {
            RefreshIsInteractableIncrease();
        }

        private void RequestIncrease()
        {
            // Refreshing after the change makes cost, value and both buttons reflect the new
            // level.
            enhancement.Increase();
            Refresh();
        }

        private void RequestDecrease()
        {
            enhancement.Decrease();
            Refresh();
        }

        /// <summary>
        /// Both buttons are recomputed because one step can move either limit.
        /// </summary>
        private void Refresh()
        {
            txtCost.SetText(enhancement.GetCost());
            txtEnhancedValue.SetText(enhancement.EnhancedValue);
            RefreshIsInteractableDecrease();
            RefreshIsInteractableIncrease();
        }

        private void RefreshIsInteractableDecrease()
        {
            if (enhancement.CanDecrease())
            {
                btnDecrease.interactable = true;
            }
            else
            {
                btnDecrease.interactable = false;
            }
        }

        private void RefreshIsInteractableIncrease()
        {
            if (enhancement.CanIncrease())
            {
                btnIncrease.interactable = true;
            }
            else
            {
                btnIncrease.interactable = false;
            }
        }

        private void OnValidate()
        {
        }
    }
}
