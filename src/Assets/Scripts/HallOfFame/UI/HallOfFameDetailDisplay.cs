/*
 * Shows the full account of one hall of fame entry: name, localized rank, score, how and why the
 * game ended, a virtue slider, and the lists of defeated enemies and decorations. HallOfFameItem
 * creates it and calls SetEntry with the lookups its container built, so rank names and decoration
 * details are not resolved again here. The end type and description come from the entry's game
 * over reason, using localization keys set in the inspector.
 */
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.Characters.UI.Status;
using Vellezo.Dorvevan.Common.Collections;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Persistence.Data;
using UnityEngine;
using UnityEngine.UI;
using static Vellezo.Dorvevan.Utils.UIHelper;

namespace Vellezo.Dorvevan.HallOfFame.UI
{
    public class HallOfFameDetailDisplay : MonoBehaviour
    {
        [SerializeField]
        private Text txtName = default;

        [SerializeField]
        private Text txtRank = default;

        [SerializeField]
        private Text txtScore = default;

        [SerializeField]
        [Tooltip("Text describing how the game ended")]
        private Text txtEndType = default;

        [SerializeField]
        [Tooltip("Text describing further details about the game end. For instance, who killed the character or after which campaign he retired.")]
        private Text txtEndDescription = default;

        [SerializeField]
        [Tooltip("Virtue slider")]
        private StatusSlider sldVirtue = default;

        [SerializeField]
        private EntryVanquishedListContainer vanquishedContainer = default;

        [SerializeField]
        private EntryDecorationVerboseList decorationsContainer = default;


        [Header("Data Containers")]
        [SerializeField]
        private string virtueName = default;

        [SerializeField]
        [Tooltip("Localization key used as EndType when the player was killed")]
        private string killedLocKey = default;

        [SerializeField]
        [Tooltip("Localization key used as EndType when the player retired")]
        private string retiredLocKey = default;

        [SerializeField]
        [Tooltip("Localization key used as EndType when the player won the game")]
        private string wonLocKey = default;

        /// <summary>
        /// Fills every field in one pass; the vanquished and decoration child lists are populated
        /// from the same entry, and each removes its own placeholder when it has content.
        /// </summary>
        public void SetEntry(HallOfFameEntry entry, LocalizedRanksDictionary rankLocalizedNames, 
                             DecorationsDictionary decorationsData)
        {
            txtName.text = entry.PlayerName;
            txtRank.text = rankLocalizedNames.RetrieveLocalizedName(entry.Rank);
            SetText(txtScore, entry.Score);

            SetEndType(entry);

            sldVirtue.SetName(virtueName);
            sldVirtue.SetValue(entry.Virtue);

            vanquishedContainer.
                PopulateList(entry.DefeatedEnemies, entry.SharedDefeatedEnemies, entry.WoundedDefeatedEnemies);
            decorationsContainer.PopulateList(entry.DecorationsCase, decorationsData);
        }

        /// <summary>
        /// Killed and Retired runs get both a type and the localized stored description; Won gets
        /// only the type and an empty description.
        /// </summary>
        private void SetEndType(HallOfFameEntry entry)
        {
            // These empty defaults are what a reason outside the three cases ends up showing.
            string endType = string.Empty;
            string endDescription = string.Empty;

            ILocalizer translator = TranslationLocator.Translator;
            switch (entry.GameOverReason)
            {
                case SavedGameOverReason.Killed:
                    endType = translator.LocalizeKey(killedLocKey);
                    // The entry stores a localization key, not text, so it is translated at
                    // display time into the current language.
                    endDescription = translator.LocalizeKey(entry.GameOverDescription);
                    break;
                case SavedGameOverReason.Retired:
                    endType = translator.LocalizeKey(retiredLocKey);
                    endDescription = translator.LocalizeKey(entry.GameOverDescription);
                    break;
                case SavedGameOverReason.Won:
                    endType = translator.LocalizeKey(wonLocKey);
                    break;
            }

            txtEndType.text = endType;
            txtEndDescription.text = endDescription;
        }

        private void OnValidate()
        {
            Validate(txtName, nameof(txtName), this);
            Validate(txtRank, nameof(txtRank), this);
            Validate(txtScore, nameof(txtScore), this);
            Validate(txtEndType, nameof(txtEndType), this);
            Validate(txtEndDescription, nameof(txtEndDescription), this);
            Validate(sldVirtue, nameof(sldVirtue), this);
            Validate(vanquishedContainer, nameof(vanquishedContainer), this);
            Validate(decorationsContainer, nameof(decorationsContainer), this);
        }

    }
}
