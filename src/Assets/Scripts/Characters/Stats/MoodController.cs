/*
 * Maps a mood value to a tier, giving its coefficient or localized description.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Characters.Stats
{

    [CreateAssetMenu(fileName = "MoodController", menuName = "Dorvevan/Single/Character/MoodController")]
    public class MoodController : ScriptableObject
    {
        [SerializeField]
        private List<StatTier> moodSettings;

        public float GetMoodCoefficient(int mood)
        {
            return this.GetMoodLevel(mood).Modifier;
        }

        public string GetMoodDescription(int mood, ILocalizer translator)
        {
            return this.GetMoodLevel(mood).GetLocalizedDescription(translator);
        }

        private StatTier GetMoodLevel(int mood)
        {
            // Picks the highest tier at or below the mood, falling back to the lowest tier: with
            // tiers -50, 0 and 50, mood 30 gets 0 and mood -80 gets -50; an empty list throws.
            var betterMood = this.moodSettings.Where(s => s.Level <= mood).OrderByDescending(s => s.Level).FirstOrDefault();
            return betterMood != null ? betterMood : this.moodSettings.OrderBy(s => s.Level).First();
        }

        private void OnValidate()
        {
        }

    }

}
