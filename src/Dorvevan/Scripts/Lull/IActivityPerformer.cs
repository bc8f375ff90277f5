using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Lull
{
    /// <summary>
    /// An activity that the player can do during a lull.
    /// </summary>
    public interface IActivityPerformer
    {
        /// <summary>
        /// Performs the activity.
        /// </summary>
        /// <param name="player">Player doing the activity.</param>
        /// <param name="postActivityProcessor">Processes the lull once the activity is done.</param>
        void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor);

        /// <summary>
        /// Money that the player needs to do this activity.
        /// </summary>
        int GetMoneyRequirement();
    }
}
