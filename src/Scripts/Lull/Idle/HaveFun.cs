/*
 * Paid idle activity whose mood reward shrinks with each use and which starts costing Virtue once
 * a tolerance is passed. Perform charges the cost, increments the player's HaveFun counter and
 * derives the mood gain from that counter. It then reports the cost, mood and virtue changes in
 * one message before running the post-activity processor.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Lull.Idle.Output;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Idle
{
    public class HaveFun : MonoBehaviour, IActivityPerformer
    {
        [SerializeField]
        private int minMoodIncrease;
        [SerializeField]
        private int maxMoodIncrease;

        [SerializeField, Tooltip("After you use this activity for this number of times, you start losing one point of Virtue after each new time")]
        private int tolerance;

        [SerializeField, Tooltip("How much money is to be spent")]private int cost;
        
        [Header("Output")]
        [SerializeField]
        private HaveFunMessengerFactory messengerFactory;

        public void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor)
        {
            // Spend money
            player.Money.ChangeMoney(-cost);

            // Update counter
            player.ActivityTracker.HaveFunCounter += 1;
            
            // Increase mood
            var moodIncrease = maxMoodIncrease - (player.ActivityTracker.HaveFunCounter - 1);
            // The gain starts at maxMoodIncrease and drops by one for each earlier use, floored at
            // minMoodIncrease: with max 5 and min 2, uses one to five give 5, 4, 3, 2, 2.
            moodIncrease = Mathf.Max(moodIncrease, minMoodIncrease);
            player.Stats.Mood += moodIncrease;

            int virtueDecrease = 0;
            // Decrease Virtue if needed
            if (player.ActivityTracker.HaveFunCounter > tolerance)
            {
                virtueDecrease = 1;
                // With tolerance 3, the fourth use and each later one cost one Virtue.
                player.Stats.Virtue -= virtueDecrease;
            }

            var msg = messengerFactory.MakeHaveFunMessenger();
            msg.PrintOutput(cost, moodIncrease, -virtueDecrease);
            
            postActivityProcessor.Process();
        }

        public int GetMoneyRequirement()
        {
            return cost;
        }

        private void OnValidate()
        {
        }
    }
}
