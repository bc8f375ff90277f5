using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings.OpinionBased
{
    /// <summary>
    /// When you have a very negative opinion of your colleagues,
    /// getting more resentful will make you feel quite bad.
    /// You hate them!! uwu
    /// </summary>
    public class DislikedOpinionIncident : OpinionIncident
    {
        [SerializeField]
        private int minMoodLoss;

        [SerializeField]
        private int maxMoodLoss;

        [SerializeField]
        private AlteredValueTemplate moodDecreaseTemplate;
        
        protected override IEnumerable<string> TriggerPrimitive(IPlayer player, IRandom random, ILocalizer translator)
        {
            // Negated so mood drops: with min 2 and max 5 the change is between -2 and -5 if
            // RollInterval includes both ends.
            var moodLoss = -random.RollInterval(minMoodLoss, maxMoodLoss);
            player.Stats.Mood += moodLoss;
            Debug.Log("New mood: " + player.Stats.Mood);
            // The message gets the same negative value that was applied to mood.
            return new[]
            {
                moodDecreaseTemplate.ComposeMoodMessage(moodLoss, translator)
            };
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
