/*
 * Turns changes in the player's mood and in three opinions (comrades, superior and commander) into
 * localized messages, and sends them to the popup queue. The player is fetched in Start.
 * Subscriptions are added in Start and on every later enable, and removed on every disable, so the
 * handlers run only while this object is active.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Dialogue.Messages;
using Vellezo.Dorvevan.Interface.Localization;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Messages
{
    public class PlayerVariationListener : MonoBehaviour
    {
        [SerializeField]
        private PlayerVariationPopup popupMaker;

        private IPlayer player;

        [SerializeField]
        private CondensedMessageTemplate changeMessageMaker;

        private void OnEnable()
        {
            // On the first enable player is still null, because Start has not run yet. Start
            // subscribes then, so the handlers are added only once.
            if(player != null)
                ListenPlayer();
        }

        private void Start()
        {
            player = PlayerLocator.GetPlayer();
            ListenPlayer();
        }

        private void OnDisable()
        {
            // The null check covers a disable that comes before Start, when nothing has been
            // subscribed yet.
            if(player != null)
                UnlistenPlayer();
        }

        private void Stats_MoodChanged(object sender, ValueChangeEventArgs<int> change)
        {
            // The message is built from AllottedChange, and the current translator localizes it.
            string message = changeMessageMaker.GetMoodMessage(change.AllottedChange, TranslationLocator.Translator);
            popupMaker.PublishMessage(message);
        }

        private void Commander_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            // Each opinion handler passes the name key of its own source, so the message names
            // whose opinion changed.
            string message = changeMessageMaker.GetOpinionMessage(
                player.PlayerOpinions.Commander.NameLocalizationKey,
                change.AllottedChange, 
                TranslationLocator.Translator);

            popupMaker.PublishMessage(message);
        }

        private void Superior_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            string message = changeMessageMaker.GetOpinionMessage(
                player.PlayerOpinions.Superior.NameLocalizationKey,
                change.AllottedChange,
                TranslationLocator.Translator);

            popupMaker.PublishMessage(message);
        }

        private void Comrades_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            string message = changeMessageMaker.GetOpinionMessage(
                player.PlayerOpinions.Comrades.NameLocalizationKey,
                change.AllottedChange,
                TranslationLocator.Translator);

            popupMaker.PublishMessage(message);
        }

        /// <summary>
        /// Must match UnlistenPlayer one for one. A subscription with no matching removal would
        /// keep firing while the object is disabled.
        /// </summary>
        private void ListenPlayer()
        {
            player.PlayerOpinions.Comrades.OpinionChanged += Comrades_OpinionChanged;
            player.PlayerOpinions.Superior.OpinionChanged += Superior_OpinionChanged;
            player.PlayerOpinions.Commander.OpinionChanged += Commander_OpinionChanged;
            player.Stats.MoodChanged += Stats_MoodChanged;
        }

        private void UnlistenPlayer()
        {
            player.PlayerOpinions.Comrades.OpinionChanged -= Comrades_OpinionChanged;
            player.PlayerOpinions.Superior.OpinionChanged -= Superior_OpinionChanged;
            player.PlayerOpinions.Commander.OpinionChanged -= Commander_OpinionChanged;
            player.Stats.MoodChanged -= Stats_MoodChanged;
        }
        private void OnValidate()
        {
        }
    }
}
