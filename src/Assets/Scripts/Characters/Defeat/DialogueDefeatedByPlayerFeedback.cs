/*
 * Turns a player gain into narration notices. For each of the three opinions and for mood, it
 * registers a producer with the player's notice writer. When the writer calls a producer, the
 * message is composed through the injected template with the translator current at that moment. A
 * zero amount yields an empty string instead.
 */
using System;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Defeat
{
    public class DialogueDefeatedByPlayerFeedback : IDefeatedByPlayerFeedback
    {
        private AlteredValueTemplate gainMessageMaker;
        public DialogueDefeatedByPlayerFeedback(AlteredValueTemplate gainMessageMaker)
        {
            this.gainMessageMaker = gainMessageMaker;
        }
        #region IDefeatedByPlayerFeedback Members
        public void ProduceFeedback(IPlayer player, IPlayerGain gain)
        {
            // The opinions object is fetched now, but each opinion's name key is read only when
            // its producer is invoked.
            Opinions playerOpinions = player.PlayerOpinions;
            player.NarrationNoticeWriter.AddNoticeProducer(() => ComposeOpinionMessage(playerOpinions.Comrades, gain.ComradesOp));
            player.NarrationNoticeWriter.AddNoticeProducer(() => ComposeOpinionMessage(playerOpinions.Superior, gain.SuperiorOp));
            player.NarrationNoticeWriter.AddNoticeProducer(() => ComposeOpinionMessage(playerOpinions.Commander, gain.CommanderOp));
            player.NarrationNoticeWriter.AddNoticeProducer(() => ComposeMoodMessage(gain.Mood));
        }
        #endregion
        /// <summary>
        /// A zero change returns String.Empty in place of a message; for example, ComradesOp 0
        /// gives an empty comrades notice.
        /// </summary>
        private string ComposeOpinionMessage(Opinion opinion, int quantity)
        {
            if (quantity == 0)
                return String.Empty;
            return gainMessageMaker.ComposeOpinionMessage(opinion.NameLocalizationKey, quantity, TranslationLocator.Translator);
        }
        private string ComposeMoodMessage(int quantity)
        {
            if (quantity == 0)
                return String.Empty;
            return gainMessageMaker.ComposeMoodMessage(quantity, TranslationLocator.Translator);
        }
    }
}
