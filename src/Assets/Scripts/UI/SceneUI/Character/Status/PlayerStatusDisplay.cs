/*
 * Shows the player's virtue, mood and three opinion scores on status sliders, with a text
 * description of the mood. Awake fetches the player, fixes the bounds of each slider and sets the
 * virtue and mood names. Each time the object is enabled it writes the current values and
 * subscribes to the change events of the three opinions. Disabling removes those handlers, so
 * repeated enable cycles never stack subscriptions. Virtue and mood have no event here and update
 * only on enable, while opinions update live.
 */
using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Characters.Stats;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.UI.Status
{
    public class PlayerStatusDisplay : MonoBehaviour
    {
        [SerializeField] private StatusSlider virtueStatus = default;
        [SerializeField] private StatusSlider moodStatus = default;

        [SerializeField] private MoodTextDisplay moodTextDescription = default;

        [Space(10)]
        [Header("Opinions")]
        [SerializeField] private StatusSlider comradesOpStatus = default;
        [SerializeField] private StatusSlider superiorOpStatus = default;
        [SerializeField] private StatusSlider commanderOpStatus = default;

        [Space(10)]
        [Header("Titles")]
        [SerializeField] private string virtueName = default;
        [SerializeField] private string moodName = default;


        private IPlayer player;


        /// <summary>
        /// Unity runs Awake before OnEnable, so the player and the bounds are in place when the
        /// first values are written.
        /// </summary>
        void Awake()
        {
            player = PlayerLocator.GetPlayer();

            InitVirtue();

            InitMood();

            InitOpinions();

        }

        void OnEnable()
        {
            SetVirtue(player.Stats);
            SetMood(player.Stats);
            SetOpinions(player.PlayerOpinions);

            // Values are written before subscribing, so the sliders are current even if no opinion
            // changes while the object is enabled.
            ListenOpinionsChange(player.PlayerOpinions);
        }

        void OnDisable()
        {
            UnlistenOpinionsChange(player.PlayerOpinions);
        }

        /// <summary>
        /// The event's change data is ignored. The handler rereads the whole opinion, which
        /// refreshes both its name and its score.
        /// </summary>
        private void Commander_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            SetOpinion(commanderOpStatus, player.PlayerOpinions.Commander);
        }

        private void Superior_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            SetOpinion(superiorOpStatus, player.PlayerOpinions.Superior);
        }

        private void Comrades_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            SetOpinion(comradesOpStatus, player.PlayerOpinions.Comrades);
        }

        private void InitVirtue()
        {
            virtueStatus.InitBoundaries(StatSet.MinVirtue, StatSet.MaxVirtue);
            virtueStatus.SetName(virtueName);
        }

        private void InitMood()
        {
            moodStatus.InitBoundaries(StatSet.MinMood, StatSet.MaxMood);
            moodStatus.SetName(moodName);
        }

        private void InitOpinions()
        {
            InitOpinion(comradesOpStatus);
            InitOpinion(superiorOpStatus);
            InitOpinion(commanderOpStatus);
        }

        /// <summary>
        /// All three opinions share the same range, from Opinion.Min to Opinion.Max.
        /// </summary>
        private void InitOpinion(StatusSlider opinionStatus)
        {
            opinionStatus.InitBoundaries(Opinion.Min, Opinion.Max);
        }

        private void SetVirtue(StatSet stats)
        {
            virtueStatus.SetValue(stats.Virtue);
        }

        private void SetMood(StatSet stats)
        {
            moodStatus.SetValue(stats.Mood);
            moodTextDescription.SetMoodText(stats.Mood);
        }

        private void SetOpinions(Opinions playerOpinions)
        {
            SetOpinion(comradesOpStatus, playerOpinions.Comrades);
            SetOpinion(superiorOpStatus, playerOpinions.Superior);
            SetOpinion(commanderOpStatus, playerOpinions.Commander);
        }

        /// <summary>
        /// The name is reset from the opinion's localization key on every update, unlike virtue and
        /// mood, whose names are set once in Awake.
        /// </summary>
        private void SetOpinion(StatusSlider opinionStatus, Opinion opinion)
        {
            opinionStatus.SetName(opinion.NameLocalizationKey);
            opinionStatus.SetValue(opinion.Score);
        }

        private void ListenOpinionsChange(Opinions playerOpinions)
        {
            playerOpinions.Comrades.OpinionChanged += Comrades_OpinionChanged;
            playerOpinions.Superior.OpinionChanged += Superior_OpinionChanged;
            playerOpinions.Commander.OpinionChanged += Commander_OpinionChanged;
        }

        /// <summary>
        /// Mirrors ListenOpinionsChange handler for handler, so each enable and disable pair leaves
        /// no handler behind.
        /// </summary>
        private void UnlistenOpinionsChange(Opinions playerOpinions)
        {
            playerOpinions.Comrades.OpinionChanged -= Comrades_OpinionChanged;
            playerOpinions.Superior.OpinionChanged -= Superior_OpinionChanged;
            playerOpinions.Commander.OpinionChanged -= Commander_OpinionChanged;
        }

        /*
         * UNITY METHODS
         */
        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {

        }
    }
}
