/*
 * Turns a player's gain from defeating an enemy into alert messages for the comrades, superior and
 * commander opinions and for mood, then dispatches them as one batch.
 */
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Management.Alerts;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Characters.Defeat
{
    public class AlertDefeatedByPlayerFeedback : IDefeatedByPlayerFeedback
    {
        private AlteredValueTemplate gainMessageMaker;

        public AlertDefeatedByPlayerFeedback(AlteredValueTemplate gainMessageMaker)
        {
            this.gainMessageMaker = gainMessageMaker;
        }

        public void ProduceFeedback(IPlayer player, IPlayerGain gain)
        {
            var opinions = player.PlayerOpinions;

            // The list always holds four entries in this order; a zero change yields an empty
            // string rather than being left out.
            var messages = new List<string>();
            messages.Add(ComposeOpinionMessage(opinions.Comrades, gain.ComradesOp));
            messages.Add(ComposeOpinionMessage(opinions.Superior, gain.SuperiorOp));
            messages.Add(ComposeOpinionMessage(opinions.Commander, gain.CommanderOp));
            messages.Add(ComposeMoodMessage(gain.Mood));

            AlertDispatcher.Dispatch(messages);
        }

        /// <summary>
        /// Only the opinion's name key is used here; it is combined with the amount through the
        /// template and the global translator.
        /// </summary>
        private string ComposeOpinionMessage(Relationships.Opinion opinion, int quantity)
        {
            if (quantity == 0)
            {
                return string.Empty;
            }

            return gainMessageMaker.ComposeOpinionMessage(opinion.NameLocalizationKey,
                quantity, Interface.Localization.TranslationLocator.Translator);
        }

        private string ComposeMoodMessage(int quantity)
        {
            if (quantity == 0)
            {
                return string.Empty;
            }

            return gainMessageMaker.ComposeMoodMessage(quantity, Interface.Localization.TranslationLocator.Translator);
        }
    }
}
