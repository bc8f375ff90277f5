/*
 * Shows the icon for the fatigue level after the fighter's current one. Awake starts on the lowest
 * level in the icon array. LoadStats applies the fighter's level and then follows FatigueChanged,
 * and each refresh swaps the sprite only when the level differs from the entry shown. An entry
 * with no sprite hides the image.
 */
using Vellezo.Dorvevan.Characters.Stats;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.UI.Stats.Gauges
{
    public class NextFatigueLevelDisplay : MonoBehaviour
    {
        [SerializeField, Tooltip("This image will display the next level of fatigue.")]
        private Image imgNextLevel = null;
        [SerializeField, Tooltip("Contains the icons for each next level of fatigue. The last level (max level of fatigue) must be empty because there are no further fatigue icons to display.")]
        private GaugeFatigueIcon[] fatigueIcons = null;

        private StatSet currentFighterStats;
        private GaugeFatigueIcon currentIcon;

        public void LoadStats(StatSet fighterStats)
        {
            currentFighterStats = fighterStats;

            RefreshIcon();

            currentFighterStats.FatigueChanged += CurrentFighterStats_FatigueChanged;
        }

        public void UnloadStats()
        {
            currentFighterStats.FatigueChanged -= CurrentFighterStats_FatigueChanged;

            currentFighterStats = null;
        }

        private void Awake()
        {
            // Requires a non-empty icon array, because Min has nothing to compare otherwise.
            ApplyIconLevel(fatigueIcons.Min(fi => fi.Level));
        }

        private void CurrentFighterStats_FatigueChanged(object sender, System.EventArgs e)
        {
            RefreshIcon();
        }

        private void RefreshIcon()
        {
            // Fatigue changes within one level keep the same icon, so the image is touched only
            // when the level crosses a boundary.
            if (currentFighterStats.GetFatigueLevel() != currentIcon.Level)
                ApplyIconLevel(currentFighterStats.GetFatigueLevel());
        }

        private void ApplyIconLevel(int level)
        {
            // Expects an entry for this level; if several entries share a level, the first in the
            // array wins.
            currentIcon = fatigueIcons.FirstOrDefault(fi => fi.Level == level);

            imgNextLevel.sprite = currentIcon.NextLevelIcon;

            if (imgNextLevel.sprite == null)
                imgNextLevel.enabled = false;
            else if (!imgNextLevel.enabled)
                imgNextLevel.enabled = true;
        }

        private void OnValidate()
        {
        }
    }
}
