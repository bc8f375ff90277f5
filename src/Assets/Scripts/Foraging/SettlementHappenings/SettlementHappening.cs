using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.SettlementHappenings
{
    using Dialogue;
    using Lull.Happenings;
    using Lull.Happenings.Conditions;

    [CreateAssetMenu(fileName = "SettlementHappening", menuName = "Dorvevan/Foraging/Settlement/Happening")]
    public class SettlementHappening : ScriptableObject
    {
        [SerializeField] private bool repeatable;
        [SerializeField] private Narration narration;
        [SerializeField] private Condition condition;

        public bool Repeatable => repeatable;

        public bool CanHappen(IUsedHappenings usedHappenings)
        {
            return usedHappenings.IsEligible(narration.ConversationName) && condition.IsMet();
        }

        public void Play(IUsedHappenings usedHappenings)
        {
			if (!repeatable)
            {
				usedHappenings.RegisterNonRepeatable(narration.ConversationName);
            }
            else
            {
				usedHappenings.RegisterRepeatable(narration.ConversationName);
            }

            narration.StartNarration();
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
			if (narration == null) Debug.LogWarning("SettlementHappening - Required field missing", this);
			if (condition == null) Debug.LogWarning("SettlementHappening - Required field missing", this);
#endif
        }
    }
}
