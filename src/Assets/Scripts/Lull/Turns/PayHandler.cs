/*
 * Pays the player on listed pay turns and announces each payment as an alert, holding alerts back
 * while the component is disabled. Money is credited at once either way; only the alert waits.
 * Queued amounts are dispatched in order on the next OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Lull.Turns
{
    public class PayHandler : MonoBehaviour
    {
        [SerializeField]
        private MoneyMessageTemplate messageTpl;

        /// <summary>
        /// Wages credited while the component was disabled, waiting for OnEnable to display them.
        /// </summary>
        private List<int> undisplayedPays;
        private bool canDisplayAlert;
        private bool paidFirstHalf;
        private bool paidSecondHalf;

        public void CheckPay(IPlayer player, int currentTurn, IEnumerable<int> payTurns)
        {
            // Matching is exact: a payment happens only when currentTurn equals one of payTurns.
            if (payTurns.Contains(currentTurn))
            {
                MakePay(player);
            }
        }

        private void Awake()
        {
            // Created in Awake, which Unity runs before the first OnEnable that reads this list.
            undisplayedPays = new List<int>();
        }

        private void OnEnable()
        {
            // The flag is set before the loop, so pays made from now on display directly instead
            // of being queued.
            canDisplayAlert = true;
            foreach (var pay in undisplayedPays)
            {
                DisplayPay(pay);
            }
            undisplayedPays.Clear();
        }

        private void OnDisable()
        {
            canDisplayAlert = false;
        }

        private void MakePay(IPlayer player)
        {
            var wage = player.Money.CalculateWage(player.Rank.PayMultiplier, 0.5f);

            player.Money.ChangeMoney(wage);
            if (canDisplayAlert)
            {
                DisplayPay(wage);
            }
            else
            {
                undisplayedPays.Add(wage);
            }
        }

        private void DisplayPay(int pay)
        {
            var message = messageTpl.RegularPayMessage(pay, TranslationLocator.Translator);
            AlertDispatcher.Dispatch(message);
        }

        private void OnValidate()
        {
        }
    }
}
