/*
 * Renders one row of the hall of fame list and opens its detail view. SetEntry picks an icon and
 * its horizontal position from the game over reason. It then writes the numbered name, score and
 * localized rank, fills the decoration row, and keeps the entry and both lookups. Awake wires the
 * details button to OpenDetails, which creates a detail display and passes it those kept values,
 * so SetEntry must run before the button is pressed.
 */
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.Common.Collections;
using Vellezo.Dorvevan.Management.Persistence.Data;
using UnityEngine;
using UnityEngine.UI;
using static Vellezo.Dorvevan.Utils.UIHelper;


namespace Vellezo.Dorvevan.HallOfFame.UI
{
    public class HallOfFameItem : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Entry icon. Typically, a skull if the character is dead and nothing otherwise")]
        private Image imgIcon = default;

        [SerializeField]
        [Tooltip("Text containing the character name for this entry")]
        private Text txtName = default;

        [SerializeField]
        [Tooltip("Text containing the character's score")]
        private Text txtScore = default;

        [SerializeField]
        [Tooltip("Text containing the character's rank")]
        private Text txtRank = default;

        [SerializeField]
        [Tooltip("Container for the decorations of this character")]
        private EntryDecorationsContainer decorationsContainer = default;

        [SerializeField]
        [Tooltip("The background image for this item")]
        private Image imgBackground = default;

        [Space(10)]
        [SerializeField]
        [Tooltip("Contains icons used for specific types of hall of fame entries")]
        private HallfOfFameEntryIconContainer iconsContainer = default;

        [Space(10)]
        [SerializeField]
        [Tooltip("Opens a detailed account for this entry.")]
        private Button btnToDetails = default;

        [SerializeField]
        [Tooltip("Entry details display prefab")]
        private HallOfFameDetailDisplay detailsDisplayPrefab = default;

        /// <summary>
        /// Kept from SetEntry for OpenDetails; they stay null until SetEntry runs.
        /// </summary>
        HallOfFameEntry entry = default;
        LocalizedRanksDictionary rankLocalizedNames = default;
        DecorationsDictionary decorationsData = default;

        public void SetEntry(HallOfFameEntry entryData, int position, LocalizedRanksDictionary rankLocalizedNames, 
                             DecorationsDictionary decorationsData)
        {
            switch (entryData.GameOverReason)
            {
                case SavedGameOverReason.Killed:
                    SetEntryTypeIcon(iconsContainer.FallenIcon, iconsContainer.FallenIconXPosition);
                    break;
                case SavedGameOverReason.Retired:
                    SetEntryTypeIcon(iconsContainer.RetiredIcon, iconsContainer.RetiredIconXPosition);
                    break;
                case SavedGameOverReason.Won:
                    SetEntryTypeIcon(iconsContainer.WinnerIcon, iconsContainer.WinnerIconXPosition);
                    break;
                // Any reason other than the three known ones hides the icon.
                default:
                    imgIcon.gameObject.SetActive(false);
                    break;
            }

            // The position is written first and the name appended, so position 3 yields "3. "
            // followed by the player name.
            SetText(txtName, position);
            txtName.text += ". " + entryData.PlayerName;
            SetText(txtScore, entryData.Score);
            txtRank.text = rankLocalizedNames.RetrieveLocalizedName(entryData.Rank);
            decorationsContainer.PopulateDecorations(entryData.DecorationsCase, decorationsData);

            entry = entryData;
            this.rankLocalizedNames = rankLocalizedNames;
            this.decorationsData = decorationsData;

        }

        /// <summary>
        /// Only the name text colour changes.
        /// </summary>
        public void HighlightAsCurrent(Color highlightColor)
        {
            txtName.color = highlightColor;
            ColorBlock buttonBlock = btnToDetails.colors;
        }

        private void Awake()
        {
            btnToDetails.onClick.AddListener(OpenDetails);
        }

        private void OpenDetails()
        {
            // Created with no parent, so it lands at the scene root; each click creates a new
            // display.
            HallOfFameDetailDisplay detailsInstance = Instantiate(detailsDisplayPrefab);
            detailsInstance.SetEntry(entry, rankLocalizedNames, decorationsData);
        }
    

        /// <summary>
        /// Sets the world-space position: x comes from the icons asset, y is kept from the current
        /// position, and the two-argument Vector3 constructor sets z to 0.
        /// </summary>
        private void SetEntryTypeIcon(Sprite iconSprite, float xPosition)
        {
            imgIcon.sprite = iconSprite;
            imgIcon.rectTransform.position = new Vector3(xPosition, imgIcon.rectTransform.position.y);
        }

        private void OnValidate()
        {
            Validate(imgIcon, nameof(imgIcon), this);
            Validate(txtName, nameof(txtName), this);
            Validate(txtScore, nameof(txtScore), this);
            Validate(txtRank, nameof(txtRank), this);
            Validate(decorationsContainer, nameof(decorationsContainer), this);
            Validate(imgBackground, nameof(imgBackground), this);
            Validate(iconsContainer, nameof(iconsContainer), this);
            Validate(btnToDetails, nameof(btnToDetails), this);
            Validate(detailsDisplayPrefab, nameof(detailsDisplayPrefab), this);
        }
    }
}
