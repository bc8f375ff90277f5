using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Misc
{
    public class OfferSacrifice : MonoBehaviour, IActivityPerformer
    {
        [SerializeField][Tooltip("Full mood increase value (if the intellect check fails)")]
        private int fullMoodIncrease;
        [SerializeField][Tooltip("Partial mood increase value (if the intellect check succeeds)")]
        private int partialMoodIncrease;
        [SerializeField][Tooltip("From this intellect value down, you'll never disbelieve")]
        private int disbeliefIntellectMin;
        [SerializeField][Tooltip("A Check vs this difficulty will determine if the sacrifice succeeds in fully boosting " +
            "the player's morale. The full increase will happen on a failure on this test. In other words, the highest " +
            "the player's intellect, the smallest the effect of the sacrifice")]
        private int disbeliefIntellectAvg;
        [SerializeField][Tooltip("From this intellect value up, you'll always disbelieve")]
        private int disbeliefIntellectMax;
        [Header("Cost")]
        [SerializeField][Tooltip("How much money will the sacrifice cost.")]
        private int minCost;

        [SerializeField]
        [Header("Checker")]
        private NonCombatChecker checker;

        [Header("Output")]
        [SerializeField]
        private OfferSacrificeMessenger outputProducer;

        public int GetMoneyRequirement()
        {
            return minCost;
        }

        public void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor)
        {
            //has already been sacrificed
            //if sacrificed notify user that has already be sacrificed
            if (player.ActivityTracker.SacrificeAlreadyOffered)
            {
                outputProducer.LimitMessage();
                return;
            }

            player.ActivityTracker.SacrificeOffered();
            //from full -> partial morale boost based on intellect value
            int moodIncrease = fullMoodIncrease;

            bool disbelief = checker.IntervalCheck(player.Attributes.Intellect, disbeliefIntellectMin, disbeliefIntellectAvg,
                                                    disbeliefIntellectMax, player.Stats, RandomLocator.RandomGenerator);

            if (disbelief)
            {
                moodIncrease = partialMoodIncrease;
                player.NarrationReporter.OnDisbelief();
            }

            player.Stats.Mood += moodIncrease;
            player.Money.ChangeMoney(-minCost);

            outputProducer.ProduceOutput(disbelief, moodIncrease, minCost);

            postActivityProcessor.Process();
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (fullMoodIncrease < partialMoodIncrease)
            {
                Debug.LogError("Full should mood boost should be bigger or equal to partial one.");
            }
#endif
        }
        
    }
}
