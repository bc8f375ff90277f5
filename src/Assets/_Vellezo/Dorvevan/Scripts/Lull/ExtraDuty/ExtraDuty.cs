using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Lull.Happenings.ActivityBound;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Misc
{
    public class ExtraDuty : MonoBehaviour, IActivityPerformer
    {
        [Header("Restrictions")]
        [SerializeField]
        private RankRequirement rankRestriction;

        [Header("Opinion increases settings")]
        [SerializeField][Tooltip("Minimum comrades opinion increase")]
        private int comradesOpIncreaseMin;
        [SerializeField][Tooltip("Maximum comrades opinion increase")]
        private int comradesOpIncreaseMax;
        [SerializeField][Tooltip("Minimum superior opinion increase")]
        private int superiorOpIncreaseMin;
        [SerializeField][Tooltip("Maximum superior opinion increase")]
        private int superiorOpIncreaseMax;

        [Header("Charisma roll")]
        [SerializeField][Tooltip("Charisma difficulty for bonus opinion")]
        private int charismaReq;

        [SerializeField]
        private NonCombatChecker checker;

        [Header("Mood loss")]
        [SerializeField]
        private int maxMoodLoss;

        [Header("Output")]
        [SerializeField]
        private ExtraDutyMessenger outputProducer;

        //narration support
        private Narration[] narrations;
        private float narrationChance;

        public void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor)
        {
            if (rankRestriction != null && !rankRestriction.IsSatisfied(player.Rank.CurrentRank))
            {
                outputProducer.ProduceUnfitRankOutput();
                return;
            }
            
            IRandom random = RandomLocator.RandomGenerator;
            int comradesOpVar = random.RollInterval(comradesOpIncreaseMin, comradesOpIncreaseMax);
            int superiorOpVar = random.RollInterval(superiorOpIncreaseMin, superiorOpIncreaseMax);

            if(checker.Check(player.Attributes.Charisma, charismaReq, player.Stats, random))
            {
                comradesOpVar++;
                superiorOpVar++;
            }

            Debug.Log("Comrades op increase: " + comradesOpVar);
            Debug.Log("Superior op increase: " + superiorOpVar);

            player.PlayerOpinions.Comrades.Score += comradesOpVar;
            player.PlayerOpinions.Superior.Score += superiorOpVar;

            int moodVariation = random.RollInterval(0, maxMoodLoss);
            player.Stats.Mood -= moodVariation;

            outputProducer.ProduceOutput(player.PlayerOpinions, comradesOpVar, superiorOpVar, -moodVariation);

            if(narrations == null)
            {
                postActivityProcessor.Process();
                return;
            }

            postActivityProcessor.Process(new ExtraDutyBoundPotentialNarration(narrationChance, narrations, outputProducer));

        }

        public int GetMoneyRequirement()
        {
            return 0;
        }

        public void InitNarrations(Narration[] possibleNarrations, float narrationChance)
        {
            this.narrations = possibleNarrations;
            this.narrationChance = narrationChance;
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (comradesOpIncreaseMax < comradesOpIncreaseMin)
            {
                Debug.LogError("Comrades opinion increase maximum can't be below minimum value");
            }

            if (superiorOpIncreaseMax < superiorOpIncreaseMin)
            {
                Debug.LogError("Superior opinion increase maximum can't be below minimum value");
            }

            if (maxMoodLoss < 0)
            {
                Debug.LogError("Max mood loss can't be negative");
            }

            if (outputProducer == null)
            {
                Debug.LogError("Extra duty messenger is required!");
            }

            if (rankRestriction == null)
            {
                Debug.LogWarning("Consider assigning the Rank requirement component");
            }

            if (checker == null)
            {
                Debug.LogWarning("This does not work without the checker");
            }
#endif
        }
    }
}
