/*
 * Idle activity that runs two independent rolls. A charisma check against charismaReq raises the
 * comrades opinion score by one, and a plain chance roll raises mood by one. Each success adds a
 * line to the messenger, which prints once after both rolls, and the post-activity processor runs
 * last. The activity costs no money.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Lull.Idle.Output;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Idle
{
    /// <summary>
    /// Lets player hangout with his colleagues. Good for opinion increases, not as good for the mood part.
    /// </summary>
    public class HangAround : MonoBehaviour, IActivityPerformer
    {
        [SerializeField, Header("Parameters"), Tooltip("Charisma difficulty for Comrades opinion improvement")] private int charismaReq;
        [SerializeField, Range(0,1)] private float moodImprovementChance;

        [SerializeField, Header("Checker")]
        private NonCombatChecker checker;

        [SerializeField, Header("Output")]
        private HangAroundMessengerFactory messengerFactory;

        public void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor)
        {
            IRandom random = RandomLocator.RandomGenerator;

            // Results are collected here first, so both outcomes appear in a single output.
            var messeanger = messengerFactory.MakeMessenger();
            // Attempt to improve comrades opinion based on charisma
            if (checker.Check(player.Attributes.Charisma, charismaReq, player.Stats, random))
            {
                var opinion = player.PlayerOpinions.Comrades;
                opinion.Score += 1;
                messeanger.AddOpinionVariationMsg(opinion, 1);
            }

            // Attempt to improve mood
            if (random.Roll(moodImprovementChance))
            {
                player.Stats.Mood += 1;
                messeanger.AddMoodVariationMsg(1);
            }
            
            // Print output
            messeanger.PrintOutput();
            // This runs after the output is printed, even when both rolls fail.
            postActivityProcessor.Process();
        }

        public int GetMoneyRequirement()
        {
            return 0;
        }

        private void OnValidate()
        {
        }
    }
}
