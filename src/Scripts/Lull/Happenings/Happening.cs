/*
 * Describes one narrated happening: its narration, the rank it needs, a season restriction, an
 * extra condition, and whether it may repeat. Selectors filter candidates through Rank,
 * IsRightSeason and CanHappen. RegisterSelf records the happening under its conversation name in a
 * used-happenings tracker, so later eligibility checks can exclude it.
 */
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Lull.Happenings.Conditions;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    [CreateAssetMenu(fileName = "RandomHappening", menuName = "Dorvevan/Happenings/Random")]
    public class Happening : ScriptableObject
    {
        [SerializeField]
        private SeasonRestriction restriction;

        [SerializeField]
        private Narration narration;

        [SerializeField]
        private RankRequirement rank;

        [SerializeField]
        private Condition condition;

        /// <summary>
        /// This defaults to true, so a new asset is recorded as repeatable unless this is turned
        /// off.
        /// </summary>
        [SerializeField]
        private bool repeatable = true;

        public bool Repeatable => repeatable;
        public string ConversationName => Narration.ConversationName;
        public Narration Narration => narration;
        public RankRequirement Rank => rank;

        public void RegisterSelf(IUsedHappenings usedHappening)
        {
            if (repeatable)
            {
                usedHappening.RegisterRepeatable(ConversationName);
            }
            else
            {
                usedHappening.RegisterNonRepeatable(ConversationName);
            }
        }

        public bool IsRightSeason(bool isColdSeason)
        {
            if (restriction == SeasonRestriction.NoRestrictions)
            {
                return true;
            }

            if (restriction == SeasonRestriction.Cold && isColdSeason)
            {
                return true;
            }

            if (restriction == SeasonRestriction.Warm && !isColdSeason)
            {
                return true;
            }

            // Any restriction that is not handled above, or a Cold or Warm restriction in the
            // other season, gives false.
            return false;
        }

        public bool CanHappen()
        {
            // The assigned condition asset decides this, for example a threshold of collected
            // settlements or a condition that is always true.
            return condition.IsMet();
        }

        private void OnValidate()
        {
        }
    }
}
