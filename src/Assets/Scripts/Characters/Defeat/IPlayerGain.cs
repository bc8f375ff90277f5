/*
 * Read-only values granted to the player, with a flag telling whether the score is hidden.
 */
namespace Vellezo.Dorvevan.Characters.Defeat
{
    public interface IPlayerGain
    {
        int Mood { get; }
        int ComradesOp { get; }
        int SuperiorOp { get; }
        int CommanderOp { get; }
        int Score { get; }
        bool HiddenScore { get; }
    }
}
