/*
 * Refreshes the rank panel with the localized rank name and description, then hands the wage
 * figures to DisplayWage and the Acies value to DisplayAcies.
 */
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class DisplayRank : MonoBehaviour
    {
        [SerializeField]
        private Text txtRankName;

        [SerializeField]
        private Text txtRankDescription;

        [SerializeField]
        [Space(10)]
        private DisplayWage displayWage;

        [SerializeField]
        [Space(10)]
        private DisplayAcies displayAcies;

        public void Refresh(PlayerRank rank, MoneyPouch money)
        {
            // The translator is fetched on each refresh, so the text follows whichever translator
            // the locator holds at that moment.
            var translator = TranslationLocator.Translator;

            txtRankName.text = rank.CurrentRankLocalizedName(translator);
            txtRankDescription.text = rank.CurrentRankLocalizedDescription(translator);
            // Child panels get the same rank and pouch, so all shown figures agree.
            displayWage.Refresh(money, rank);
            displayAcies.Refresh(rank.Acies);
        }

        private void OnValidate()
        {
        }
    }
}
