using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings.OpinionBased
{
    /// <summary>
    /// When you have already a negative opinion of your officer,
    /// getting more hostile will give you a small mood boost.
    /// Perhaps, those administrative colonels are not so bad as you think?
    /// No, just kidding, they still suck.
    /// </summary>
    public class CommanderGainedOpinionIncident : OpinionIncident
    {
        [SerializeField]
        private int opinionGain;

        [SerializeField]
        private int moodGain;

        [SerializeField]
        private AlteredValueTemplate valueChangeTemplate;

        protected override IEnumerable<string> TriggerPrimitive(IPlayer player, IRandom random,
            ILocalizer translator)
        {
            // Both changes apply before the messages are built; the messages report the configured
            // deltas, not the new totals.
            player.Stats.Mood += moodGain;
            player.PlayerOpinions.Commander.Score += opinionGain;
            Debug.Log("New mood: " + player.Stats.Mood);
            Debug.Log("New opinion: " + player.PlayerOpinions.Commander.Score);

            // Opinion line comes before the mood line; the base Trigger puts the localized text
            // ahead of both.
            return new[]
            {
                valueChangeTemplate.ComposeOpinionMessage(player.PlayerOpinions.Commander.NameLocalizationKey,
                    opinionGain, translator),
                valueChangeTemplate.ComposeMoodMessage(moodGain, translator)
            };
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
