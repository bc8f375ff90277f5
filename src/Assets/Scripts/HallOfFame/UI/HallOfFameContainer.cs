/*
 * Builds the scrollable hall of fame list. Populate first removes items from any earlier call,
 * then shows the no-entries text if there is nothing to list. Otherwise it prepares two lookups
 * shared by every row: rank level to localized rank name, and decoration id to the decoration
 * fetched from game persistence. It then creates one HallOfFameItem per entry in the collection's
 * order, numbered from 1. Finally it highlights the entry the current player reports as theirs and
 * scrolls the view to it.
 */
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.Common.Collections;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.Persistence;
using Vellezo.Dorvevan.Management.Persistence.Data;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


namespace Vellezo.Dorvevan.HallOfFame.UI
{
    public class HallOfFameContainer : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Template prefab for each HoF item representing an entry")]
        private HallOfFameItem entryItemPrefab = default;

        [SerializeField]
        [Tooltip("Text displayed when there are no entries")]
        private Text txtNoEntries = default;

        [SerializeField]
        [Tooltip("Ranks data used by the game, used to retrieve rank related informations for each entry")]
        private RanksData ranksData = default;

        [Header("Last entry highlighting")]
        [SerializeField]
        [Tooltip("Color used to highlight a new entry")]
        private Color highlightColor = default;

        [SerializeField]
        private RectTransform contentPanel = default;

        [SerializeField]
        private ScrollRect scrollRect = default;

        /// <summary>
        /// Items created by the latest Populate call, null before the first one; SnapTo uses their
        /// order to place the scroll.
        /// </summary>
        private ICollection<HallOfFameItem> containedHoFItems = default;

        public void Populate(ICollection<HallOfFameEntry> currentEntries)
        {            
            if (containedHoFItems != null)
            {
                foreach (HallOfFameItem oldItem in containedHoFItems)
                {
                    Destroy(oldItem.gameObject);
                }
            }
            containedHoFItems = new List<HallOfFameItem>();

            if (currentEntries == null || currentEntries.Count == 0)
            {
                txtNoEntries.gameObject.SetActive(true);
                return;
            }

            txtNoEntries.gameObject.SetActive(false);

            Dictionary<int, string> localizedRankNames = new Dictionary<int, string>();
            ILocalizer localizer = TranslationLocator.Translator;
            // Dictionary.Add throws on a repeated key, so rank levels in ranksData must be unique.
            foreach(Rank rank in ranksData.Ranks)
            {
                localizedRankNames.Add(rank.Level, localizer.LocalizeKey(rank.Name));
            }

            LocalizedRanksDictionary localizedRanks = new LocalizedRanksDictionary(localizedRankNames);

            Dictionary<string, Characters.Decorations.Decoration> detailedDecorations = 
                new Dictionary<string, Characters.Decorations.Decoration>();
            IGamePersistence gamePersistence = GameManagementLocator.GamePersistence;
            // Distinct keeps each id once across all entries, so the Add below cannot meet a key
            // twice and each decoration is fetched only once.
            IEnumerable<string> allDecorationsIds = currentEntries.SelectMany(entry => 
                                                    entry.DecorationsCase.Decorations.Select(x => x.DecorationId)).Distinct();
            foreach (string id in allDecorationsIds)
            {
                Characters.Decorations.Decoration decoration = gamePersistence.GetDecoration(id);
                // Ids that persistence cannot resolve are left out of the lookup.
                if (decoration != null)
                {
                    detailedDecorations.Add(id, decoration);
                }
            }

            DecorationsDictionary decorationsData = new DecorationsDictionary(detailedDecorations);

            Characters.IPlayer player = Characters.PlayerLocator.GetPlayer();

            // Incremented before use, so the first entry is shown as position 1.
            int position = 0;
            HallOfFameItem currentItem = null;
            foreach (HallOfFameEntry entry in currentEntries)
            {
                HallOfFameItem entryItem = Instantiate(entryItemPrefab, transform);
                entryItem.SetEntry(entry, position += 1, localizedRanks, decorationsData);
                
                containedHoFItems.Add(entryItem);

                // If several entries match, each is highlighted and the last one becomes the
                // scroll target.
                if(player.IsHallofFameEntry(entry.Timestamp))
                {
                    entryItem.HighlightAsCurrent(highlightColor);
                    currentItem = entryItem;
                }

            }

            if (currentItem != null)
            {
                SnapTo(currentItem.transform);
            }
        }

        /// <summary>
        /// Scrolls so the target row sits at the same relative height as its index in the list.
        /// With 10 items and the target at index 3, the ratio is 3 / 10 = 0.3 and the normalized
        /// position is 1 - 0.3 = 0.7, where 1 is the top of the scroll range and 0 the bottom.
        /// </summary>
        private void SnapTo(Transform target)
        {
            // Forces pending layout on all canvases so the rows just created have sizes before the
            // scroll position is set.
            Canvas.ForceUpdateCanvases();

            float childPositionRatio = (float)containedHoFItems.Select(item => item.transform).ToList().IndexOf(target) / containedHoFItems.Count;
            scrollRect.verticalNormalizedPosition = 1f - childPositionRatio;
        }

        private void OnValidate()
        {
            Utils.UIHelper.Validate(entryItemPrefab, nameof(entryItemPrefab), this);
            Utils.UIHelper.Validate(txtNoEntries, nameof(txtNoEntries), this);
            Utils.UIHelper.Validate(ranksData, nameof(ranksData), this);

        }
    }
}
