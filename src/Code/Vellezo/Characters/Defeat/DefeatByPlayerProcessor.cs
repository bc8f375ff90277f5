/*
 * Component holding what a player gains for defeating this character, and applying it. The defeat
 * is first recorded in the player's defeated-enemies list with a score, then the gain is applied
 * to the player, and finally feedback is produced.
 */
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Defeat
{
    public class DefeatByPlayerProcessor : MonoBehaviour, IDefeatByPlayerProcessor
    {
        [Tooltip("Player values alteration when he defeats this character")]
        [SerializeField]
        private PlayerGain gains;

        public void Process(IPlayer player, string defeatedNameLocKey,
            IDefeatedByPlayerFeedback feedbackProducer)
        {
            player.DefeatedEnemies.AddVanquished(defeatedNameLocKey,
                gains.Score);
            PlayerGainApplier.Apply(player, gains);
            feedbackProducer.ProduceFeedback(player, gains);
        }

        public void ProcessShared(IPlayer player, string defeatedNameLocKey, 
            IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings)
        {
            // Shared and wounded defeats wrap the gains in a PlayerGainDivisor using the matching
            // divisor from the settings. They then record, apply and report that wrapped gain
            // instead of the full one.
            var divisor = new PlayerGainDivisor(gains, divisorSettings.SharedKillDivisor);
            player.DefeatedEnemies.AddSharedVanquished(defeatedNameLocKey, divisor.Score);
            PlayerGainApplier.Apply(player, divisor);
            feedbackProducer.ProduceFeedback(player, divisor);
        }

        /// <summary>
        /// Replaces the serialized gains for every later call.
        /// </summary>
        public void OverrideGains(PlayerGain newGains)
        {
            this.gains = newGains;
        }

        public void ProcessWounded(IPlayer player, string defeatedNameLocKey,
            IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings)
        {
            var divisor = new PlayerGainDivisor(gains, divisorSettings.WoundedDivisor);
            player.DefeatedEnemies.AddWoundedVanquished(defeatedNameLocKey, divisor.Score);
            PlayerGainApplier.Apply(player, divisor);
            feedbackProducer.ProduceFeedback(player, divisor);
        }

        private void OnValidate()
        {
        }
    }
}
