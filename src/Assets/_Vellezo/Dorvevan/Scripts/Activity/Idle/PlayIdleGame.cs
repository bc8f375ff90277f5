using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Lull.Idle.Output;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Idle
{
    public class PlayIdleGame : MonoBehaviour, IActivityPerformer
    {
        [Header("Money variation")]
        [SerializeField][Tooltip("Max amount of money loss in a play dice session")]
        private int moneyMaxLoss;
        [SerializeField][Tooltip("Max amount of money win in a play dice session")]
        private int moneyMaxWin;
        [SerializeField][Tooltip("Game outcome variation roller")]
        private IntellectGameOutcomeRoller gameOutcomeRoller;

        [Header("Opinion variation")]
        [SerializeField][Tooltip("Comrades opinion variation roller")]
        private OpinionOutcomeRoller opinionVariationRoller;

        [SerializeField][Tooltip("Mood increase on positive outcome")]
        private int moodIncrease;

        [Header("Output")]
        [SerializeField]
        private PlayMessengerFactory messengerFactory;

        public void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor)
        {
            PlayMessenger messenger = messengerFactory.MakeMessenger();

            IRandom random = RandomLocator.RandomGenerator;
            //won money
            int moneyVariation = random.RollInterval(moneyMaxLoss, moneyMaxWin);
            int gameOutcome = gameOutcomeRoller.Roll(player, random);

            moneyVariation += gameOutcome;

            if (moneyVariation != 0)
            {
                player.Money.ChangeMoney(moneyVariation);
                messenger.AddMoneyVariationMsg(moneyVariation);
            }

            //won opinion
            int opinionVariation = opinionVariationRoller.Roll(player, random);
            if (opinionVariation != 0)
            {
                player.PlayerOpinions.Comrades.Score += opinionVariation;
                messenger.AddOpinionVariationMsg(player.PlayerOpinions.Comrades, opinionVariation);
            }

            //won mood
            if (moneyVariation > 0 && opinionVariation > 0)
            {
                player.Stats.Mood += moodIncrease;
                messenger.AddMoodVariationMsg(moodIncrease);
            }

            messenger.PrintOutput();
            postActivityProcessor.Process();
        }

        public int GetMoneyRequirement()
        {
            return 1;
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (moneyMaxLoss > 0)
            {
                Debug.LogError("Money max loss can be only negative or null");
            }

            if (moneyMaxWin < 0)
            {
                Debug.LogError("Money max win can be only positive or null");
            }
#endif
        }
    }
}
