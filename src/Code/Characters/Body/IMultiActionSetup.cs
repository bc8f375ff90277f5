/*
 * Three read-only integers that set the multi-action quickness difficulties and their decrease.
 */
namespace Vellezo.Dorvevan.Characters.Anatomy
{
    public interface IMultiActionSetup
    {
        int QuicknessSecondDifficulty { get; }
        int QuicknessMissActionDifficulty { get; }
        int LessenedDifficultyDecrease { get; }
    }
}
