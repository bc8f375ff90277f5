/*
 * Adapts a JavelinTraining to the exercise executor interface. It passes the stored player to the
 * training both for the chance and for the training itself, and only ExecuteTraining receives the
 * random source.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Training;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Lull.Exercise.Executors
{
    public class JavelinExerciseExecutor : IExerciseExecutor
    {
        private readonly JavelinTraining javelinTraining;
        private readonly IPlayer player;

        public JavelinExerciseExecutor(JavelinTraining javelinTraining, IPlayer player)
        {
            this.javelinTraining = javelinTraining;
            this.player = player;
        }

        public float SuccessChance()
        {
            return javelinTraining.SuccessChance(player);
        }

        public bool Execute(IRandom random)
        {
            return javelinTraining.ExecuteTraining(player, random);
        }
    }
}
