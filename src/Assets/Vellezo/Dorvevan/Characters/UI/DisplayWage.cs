/*
 * Shows a wage breakdown for a rank: gross wage, fixed costs and net wage, each computed by the
 * money pouch.
 */
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class DisplayWage : MonoBehaviour
    {
        [SerializeField]
        private Text txtYearlyWage;

        [SerializeField]
        private Text txtFixedCosts;

        [SerializeField]
        private Text txtNetIncome;

        public void Refresh(MoneyPouch money, PlayerRank rank)
        {
            // All three calculations pass the same 1f last argument, so gross, costs and net are
            // computed on the same basis.
            UIHelper.SetText(txtYearlyWage, money.CalculateGrossWage(rank.PayMultiplier, 1f));
            // Fixed costs are negated so they read as a deduction; e.g. costs of 50 show as -50.
            UIHelper.SetText(txtFixedCosts, -money.CalculateFixedCosts(1f));
            UIHelper.SetText(txtNetIncome, money.CalculateWage(rank.PayMultiplier, 1f));
        }

        private void OnValidate()
        {
        }
    }
}
