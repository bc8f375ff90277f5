using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings.OpinionBased
{
    /// <summary>
    /// Placeholder to trigger opinion incidents.
    /// </summary>
    [CreateAssetMenu(fileName = "OpinionIncidentSelector", menuName = "Dorvevan/Happenings/OpinionIncident/Selector")]
    public class OpinionIncidentSelector : ScriptableObject
    {
        [SerializeField, Tooltip("Available opinion incident filters")]
        private OpinionIncidentFilter[] opinionIncidentFilters;

        /// <summary>
        /// Go trough all opinion incident filters and tries to trigger each one.
        /// Sorry for the useless system, but we have no time left.
        /// </summary>
        public void Process()
        {
            // Services are resolved on each call rather than stored in the asset.
            IRandom random = RandomLocator.RandomGenerator;
            IPlayer player = PlayerLocator.GetPlayer();
            
            Debug.Log("Initial mood: " + player.Stats.Mood);
            
            // Each filter rolls independently, so one call can fire several incidents, each
            // dispatched as its own alert.
            foreach (var incidentFilter in opinionIncidentFilters)
            {
                var incident =
                    incidentFilter.TryToSelect(player.Rank.CurrentRank, player.PlayerOpinions, random);
                if (incident != null) //N.B. An opinion incident is always the only one of its filter, so this structured doesn't loop MORE THAN ONE TIME
                {
                    // Trigger applies the stat changes and returns all message lines, which go out
                    // together.
                    AlertDispatcher.Dispatch(incident.Trigger(player, random, TranslationLocator.Translator));
                }
            }
        }

        private void OnValidate()
        {
        }
    }
}
