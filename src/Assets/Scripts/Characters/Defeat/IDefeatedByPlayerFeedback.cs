/*
 * Contract for producing the player's feedback for a given gain.
 */
namespace Vellezo.Dorvevan.Characters.Defeat
{
    public interface IDefeatedByPlayerFeedback
    {
        void ProduceFeedback(IPlayer player, IPlayerGain gain);
    }
}
